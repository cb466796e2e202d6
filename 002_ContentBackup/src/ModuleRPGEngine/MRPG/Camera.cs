/*
 * Gives a scene a 2D camera that owns one rectangle of the back buffer (the full screen, a half or
 * a quarter) and turns a world position into a SpriteBatch transform for that rectangle. Each
 * Update eases the stored position toward a target, unless the camera is static, and rebuilds
 * viewMatrix from position, rotation, zoom and the screen-to-design width ratio. DrawScene then
 * points the graphics device at the camera's viewport and draws the owning scene's drawable
 * objects through that matrix, so Update must run before DrawScene. SetCameraSizePosition rebuilds
 * the viewport rectangle from the current screen size.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG
{
    public class Camera2D
    {
        /// <summary>
        /// Scene whose DrawableSceneObjects list DrawScene draws.
        /// </summary>
        Scene Owner;
        /// <summary>
        /// Chooses which screen region the camera covers, and whether Update halves the scale.
        /// </summary>
        CameraScreenPosition cameraScreenPosition;
        /// <summary>
        /// Pixel rectangle of the back buffer this camera draws into; it is assigned to the
        /// graphics device at the start of DrawScene.
        /// </summary>
        Viewport view;
        /// <summary>
        /// World-to-screen transform handed to SpriteBatch.Begin; it is assigned only in Update.
        /// </summary>
        Matrix viewMatrix;
        List<AssociatedPlayer> associatedPlayers;

        /// <summary>
        /// Measured in screen pixels; Update divides it by the scale to get the view size in world
        /// units for centring.
        /// </summary>
        IVector2 cameraSize;    //The size of the camera
        /// <summary>
        /// Update places this world point at the centre of the viewport when rotation is zero,
        /// because it subtracts half the view size before translating.
        /// </summary>
        Vector2 cameraPosition; //The camera's top left corner position
        float cameraRotation;   //The rotation of the camera
        float cameraZoom;       //The zoom of the camera
        bool cameraBoundary;    //Whether the camera is limited to movement within a certain space
        Vector2 cameraPositionMin;
        Vector2 cameraPositionMax;
        /// <summary>
        /// When true, Update ignores its target and only rebuilds the matrix; both constructors set
        /// it to false.
        /// </summary>
        bool staticCamera;

        float cameraSpeedMax;   //The maximum speed the camera can travel
        float cameraSpeedMin;   //The minimum speed the camera can travel
        /// <summary>
        /// Multiplied by the distance to the target in Update to get the lerp fraction, so larger
        /// gaps close faster; both constructors set it to 0.001.
        /// </summary>
        float cameraFollowPower;//The strength in closing the gap from the position to the target
        bool follow;

        bool followFirstPlayer;

        public Matrix ViewMatrix
        {
            get
            {
                return viewMatrix;
            }
        }

        public float CameraRotation
        {
            get
            {
                // Stored in radians and returned in degrees, e.g. a stored value of pi/2 reads as
                // 90.
                return ((float)(cameraRotation / (Math.PI / 180.0)));
            }
            set
            {
                // Converts degrees to radians, e.g. 180 is stored as pi.
                cameraRotation = (float)(value * (Math.PI / 180.0));
            }
        }

        /// <summary>
        /// Full-screen camera following Player1; the boundary, speed and follow fields keep their
        /// default values.
        /// </summary>
        public Camera2D(Scene owner)
        {
            Owner = owner;

            cameraScreenPosition = CameraScreenPosition.Full;
            view = new Viewport(0, 0,
                            GameProperties.ScreenWidth, GameProperties.ScreenHeight);
            cameraSize = new IVector2(GameProperties.ScreenWidth, 
                            GameProperties.ScreenHeight);
            cameraPosition = Vector2.Zero;
            cameraZoom = 1f;
            cameraRotation = 0f;
            staticCamera = false;
            associatedPlayers = new List<AssociatedPlayer>();
            associatedPlayers.Add(AssociatedPlayer.Player1);
            cameraFollowPower = 0.001f;
        }

        /// <summary>
        /// Sizes come from integer division, e.g. a 1280x720 screen with TopRight gives a 640x360
        /// viewport starting at x 640. A value not listed in the switch leaves view and cameraSize
        /// unset.
        /// </summary>
        public Camera2D(Scene owner, CameraScreenPosition screenPosition)
        {
            Owner = owner;

            cameraScreenPosition = screenPosition;

            switch (cameraScreenPosition)
            {
                case CameraScreenPosition.Full:
                    cameraSize = new IVector2(GameProperties.ScreenWidth, GameProperties.ScreenHeight);
                    view = new Viewport(0, 0,
                                    GameProperties.ScreenWidth, GameProperties.ScreenHeight);
                    break;
                case CameraScreenPosition.Left:
                    cameraSize = new IVector2(GameProperties.ScreenWidth / 2, GameProperties.ScreenHeight);
                    view = new Viewport(0, 0,
                                    GameProperties.ScreenWidth / 2, GameProperties.ScreenHeight);
                    break;
                case CameraScreenPosition.Right:
                    cameraSize = new IVector2(GameProperties.ScreenWidth / 2, GameProperties.ScreenHeight);
                    view = new Viewport(GameProperties.ScreenWidth / 2, 0,
                                    GameProperties.ScreenWidth / 2, GameProperties.ScreenHeight);
                    break;
                case CameraScreenPosition.Top:
                    cameraSize = new IVector2(GameProperties.ScreenWidth, GameProperties.ScreenHeight / 2);
                    view = new Viewport(0, 0,
                                    GameProperties.ScreenWidth, GameProperties.ScreenHeight / 2);
                    break;
                case CameraScreenPosition.Bottom:
                    cameraSize = new IVector2(GameProperties.ScreenWidth, GameProperties.ScreenHeight / 2);
                    view = new Viewport(0, GameProperties.ScreenHeight / 2,
                                    GameProperties.ScreenWidth, GameProperties.ScreenHeight / 2);
                    break;
                case CameraScreenPosition.TopLeft:
                    cameraSize = new IVector2(GameProperties.ScreenWidth / 2, GameProperties.ScreenHeight / 2);
                    view = new Viewport(0, 0,
                                    GameProperties.ScreenWidth / 2, GameProperties.ScreenHeight / 2);
                    break;
                case CameraScreenPosition.TopRight:
                    cameraSize = new IVector2(GameProperties.ScreenWidth / 2, GameProperties.ScreenHeight / 2);
                    view = new Viewport(GameProperties.ScreenWidth / 2, 0,
                                    GameProperties.ScreenWidth / 2, GameProperties.ScreenHeight / 2);
                    break;
                case CameraScreenPosition.BottomLeft:
                    cameraSize = new IVector2(GameProperties.ScreenWidth / 2, GameProperties.ScreenHeight / 2);
                    view = new Viewport(0, GameProperties.ScreenHeight / 2,
                                    GameProperties.ScreenWidth / 2, GameProperties.ScreenHeight / 2);
                    break;
                case CameraScreenPosition.BottomRight:
                    cameraSize = new IVector2(GameProperties.ScreenWidth / 2, GameProperties.ScreenHeight / 2);
                    view = new Viewport(GameProperties.ScreenWidth / 2, GameProperties.ScreenHeight / 2,
                                    GameProperties.ScreenWidth / 2, GameProperties.ScreenHeight / 2);
                    break;
            }
            cameraPosition = Vector2.Zero;
            cameraZoom = 1f;
            cameraRotation = 0f;
            staticCamera = false;
            associatedPlayers = new List<AssociatedPlayer>();
            associatedPlayers.Add(AssociatedPlayer.Player1);
            cameraFollowPower = 0.001f;
        }

        /// <summary>
        /// Must be called each frame before DrawScene, because DrawScene only reads the matrix
        /// built here.
        /// </summary>
        public void Update(Vector2 positionToMoveTo)
        {
            if (!staticCamera)
            {
                // The lerp fraction grows with distance. At power 0.001, a target 100 units away
                // gives 0.1, so the camera moves 10 units. At 500 units it moves halfway, and at
                // 1000 or more the clamp to 1 puts it straight on the target. A zero distance
                // gives no movement.
                cameraPosition = Vector2.Lerp(cameraPosition, positionToMoveTo,
                    MathHelper.Clamp(cameraFollowPower * Vector2.Distance(cameraPosition, positionToMoveTo), 0f, 1f));

                // Ratio of the real screen width to the design width, so content keeps its
                // proportions across resolutions, e.g. 1920 over 1280 gives 1.5.
                float scale = (float)GameProperties.ScreenWidth / GameProperties.DesignScreenWidth;
                float divisor = 1f;
                // Only the four quarter positions halve the scale. Full, Left, Right, Top and
                // Bottom keep divisor 1, so half-screen cameras draw at full-screen scale and see
                // a narrower area.
                switch (cameraScreenPosition)
                {
                    case CameraScreenPosition.Full:
                        divisor = 1f;
                        break;
                    case CameraScreenPosition.TopLeft:
                        divisor = 2f;
                        break;
                    case CameraScreenPosition.TopRight:
                        divisor = 2f;
                        break;
                    case CameraScreenPosition.BottomLeft:
                        divisor = 2f;
                        break;
                    case CameraScreenPosition.BottomRight:
                        divisor = 2f;
                        break;
                }
                // Zoom multiplies the scale, so a zoom of 2 draws everything twice as large and
                // shows half the width.
                scale = scale / divisor * cameraZoom;
                // Half the view size in world units is pixels divided by scale. For example, a
                // 640x360 quarter at scale 0.5 gives an offset of 640 by 360, which puts
                // cameraPosition at the viewport centre.
                Vector2 newCameraPos = new Vector2(
                        cameraPosition.X - cameraSize.X / scale / 2f,
                        cameraPosition.Y - cameraSize.Y / scale / 2f);
                // XNA multiplies row vectors left to right: translate the corner to the origin,
                // rotate, then scale into pixels. Rotation comes after the corner translation, so
                // the view turns about that top-left world point.
                viewMatrix =
                    Matrix.Identity *
                    Matrix.CreateTranslation(new Vector3(-newCameraPos, 0)) *
                        Matrix.CreateRotationZ(cameraRotation) *
                        Matrix.CreateScale(new Vector3(scale));
            }
            else
            {
                // Static branch: the position is left as it is and the argument is ignored. The
                // matrix is still rebuilt, so rotation and screen width changes still take effect.
                float scale = (float)GameProperties.ScreenWidth / GameProperties.DesignScreenWidth;
                float divisor = 1f;
                switch (cameraScreenPosition)
                {
                    case CameraScreenPosition.Full:
                        divisor = 1f;
                        break;
                    case CameraScreenPosition.TopLeft:
                        divisor = 2f;
                        break;
                    case CameraScreenPosition.TopRight:
                        divisor = 2f;
                        break;
                    case CameraScreenPosition.BottomLeft:
                        divisor = 2f;
                        break;
                    case CameraScreenPosition.BottomRight:
                        divisor = 2f;
                        break;
                }
                scale = scale / divisor * cameraZoom;
                Vector2 newCameraPos = new Vector2(
                        cameraPosition.X - cameraSize.X / scale / 2f,
                        cameraPosition.Y - cameraSize.Y / scale / 2f);
                viewMatrix =
                    Matrix.Identity *
                    Matrix.CreateTranslation(new Vector3(-newCameraPos, 0)) *
                        Matrix.CreateRotationZ(cameraRotation) *
                        Matrix.CreateScale(new Vector3(scale));
            }
        }

        public void DrawScene(SpriteBatch spriteBatch)
        {
            // Set before Begin so this camera's sprites land in its own rectangle of the back
            // buffer.
            GameProperties.GraphicsDeviceReference.Viewport = view;
            // Uses the matrix from the latest Update; Update must have run at least once before
            // this call.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, 
                SamplerState.LinearClamp, DepthStencilState.None, 
                RasterizerState.CullCounterClockwise, null, viewMatrix);

            // Each camera draws the scene's whole drawable list in list order, which Deferred mode
            // keeps. With several cameras, each object is drawn once per camera.
            foreach (MRPGDrawableObject o in Owner.DrawableSceneObjects)
            {
                o.Draw(spriteBatch);
            }

            spriteBatch.End();
        }

        /// <summary>
        /// Recomputes only the view rectangle from the current ScreenWidth and ScreenHeight, with
        /// the same layout as the second constructor. cameraSize is not changed here, so Update
        /// keeps centring with the size set at construction.
        /// </summary>
        public void SetCameraSizePosition()
        {
            switch (cameraScreenPosition)
            {
                case CameraScreenPosition.Full:
                    view.Height = GameProperties.ScreenHeight;
                    view.Width = GameProperties.ScreenWidth;
                    view.X = 0;
                    view.Y = 0;
                    break;
                // Half-width regions use integer division, e.g. a width of 1280 gives 640 and
                // places Right at x 640.
                case CameraScreenPosition.Left:
                    view.Height = GameProperties.ScreenHeight;
                    view.Width = GameProperties.ScreenWidth / 2;
                    view.X = 0;
                    view.Y = 0;
                    break;
                case CameraScreenPosition.Right:
                    view.Height = GameProperties.ScreenHeight;
                    view.Width = GameProperties.ScreenWidth / 2;
                    view.X = GameProperties.ScreenWidth / 2;
                    view.Y = 0;
                    break;
                case CameraScreenPosition.Top:
                    view.Height = GameProperties.ScreenHeight / 2;
                    view.Width = GameProperties.ScreenWidth;
                    view.X = 0;
                    view.Y = 0;
                    break;
                // Bottom regions start at half the screen height, e.g. y 360 on a 720-pixel
                // screen.
                case CameraScreenPosition.Bottom:
                    view.Height = GameProperties.ScreenHeight / 2;
                    view.Width = GameProperties.ScreenWidth;
                    view.X = 0;
                    view.Y = GameProperties.ScreenHeight / 2;
                    break;
                case CameraScreenPosition.TopLeft:
                    view.Height = GameProperties.ScreenHeight / 2;
                    view.Width = GameProperties.ScreenWidth / 2;
                    view.X = 0;
                    view.Y = 0;
                    break;
                case CameraScreenPosition.TopRight:
                    view.Height = GameProperties.ScreenHeight / 2;
                    view.Width = GameProperties.ScreenWidth / 2;
                    view.X = GameProperties.ScreenWidth / 2;
                    view.Y = 0;
                    break;
                case CameraScreenPosition.BottomLeft:
                    view.Height = GameProperties.ScreenHeight / 2;
                    view.Width = GameProperties.ScreenWidth / 2;
                    view.X = 0;
                    view.Y = GameProperties.ScreenHeight / 2;
                    break;
                // The bottom-right quarter is offset by half of each dimension.
                case CameraScreenPosition.BottomRight:
                    view.Height = GameProperties.ScreenHeight / 2;
                    view.Width = GameProperties.ScreenWidth / 2;
                    view.X = GameProperties.ScreenWidth / 2;
                    view.Y = GameProperties.ScreenHeight / 2;
                    break;
            }
        }
    }
}
