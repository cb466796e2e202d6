using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.Dialogue
{
    /// <summary>
    /// Dialogue box background with a typed-out Text and an optional continue button. The first
    /// constructor registers with a DialogueController and starts hidden. The second has no
    /// controller and no button, and starts visible.
    /// </summary>
    public class DialogueWindow : MRPGDrawableObject
    {
        private DialogueController Controller;

        // Continue Button
        public Image ContinueButton;
        public bool ActiveInput;

        // Text box
        private Vector2[,] TextPosition;
        public Text text; // Represents the current text recording once, as well as the actual text printed to the screen. 
        // Note: If you are looking to expand text, use DrawString to get it's dimensions. Use StringBuilder to format text. Line up lines to be centered
        // Note2: Font use GREAT ways to organize fonts. Such as writing unusual words in bold, or adding \n for formatting

        public bool FinishedPrinting { get { return text.FinishedPrinting; } }
        /// <summary>
        /// Forwards to the Text so the whole message appears at once.
        /// </summary>
        public void FinishPrinting() { text.FinishPrinting(); }

        // Constructor 1
        public DialogueWindow(Scene s, DialogueController control, string image, string font, string continueButton, 
                              Vector2 pos, Vector2 textPos, Vector2 continueButtonPosition, float textWritingSpaceWidth, int textSpeed)
        {
            Owner = s;
            Controller = control;
            // Registers this window so the controller's CurrentWindow index can point at it.
            // Process compares against that index.
            Controller.DialogueWindows.Add(this);

            ActiveInput = false;

            // Auto Define Static Image
            Texture2D t = Owner.LoadTexture(image);
            sprite = new SpriteSheet(t, new IVector2(1, 1));

            // Auto Define Position
            position = pos;

            rotation = 0;
            scale = Vector2.One;
            color = Color.White;
            visibility = 1f;

            // Starts hidden. The controller-less constructor starts visible instead.
            visible = false;

            // Draw Information
            layer = 10;

            // Text Details
            color = Color.White;

            // Create TextBox
            text = new Text(s, font, TextAlignment.LeftTop, textPos, true, textSpeed, true, textWritingSpaceWidth, "");
            // Text sits 10 layers above the window. Here that is layer 20 over the background's
            // 10.
            text.Layer = layer + 10;
            text.Visible = false;

            // Create Continue Button
            ContinueButton = new Image(s, continueButton, continueButtonPosition, 0, Vector2.One);
            ContinueButton.Layer = Layer + 5;
            ContinueButton.Visible = false;

            // Initialize Draw
            InitializeDraw();
        }

        // Constructor 2
        public DialogueWindow(Scene s, string image, string font, Vector2 pos, Vector2 textPos, float textWritingSpaceWidth, int textSpeed)
        {
            Owner = s;
            Controller = null;

            ActiveInput = false;

            // Auto Define Static Image
            Texture2D t = Owner.LoadTexture(image);
            sprite = new SpriteSheet(t, new IVector2(1, 1));

            // Auto Define Position
            position = pos;

            rotation = 0;
            scale = Vector2.One;
            color = Color.White;
            visibility = 1f;

            // Visible from the start, but its text still starts hidden until shown elsewhere.
            visible = true;

            // Draw Information
            layer = 10;

            // Create TextBox
            text = new Text(s, font, TextAlignment.LeftTop, textPos, true, textSpeed, true, textWritingSpaceWidth, "");
            text.Layer = layer + 10;
            text.Visible = false;

            // No continue button for this
            ContinueButton = null;

            // Initialize Draw
            InitializeDraw();
        }

        // Process
        public override void Process()
        {
            // With ActiveInput off the button is always hidden. With it on, the button is only
            // touched when there is both a controller and a button.
            if (ActiveInput)
            {
                if (Controller != null)
                {
                    if (ContinueButton != null)
                    {
                        // Only the window at Controller.CurrentWindow may show the button, so one
                        // button shows at a time across windows sharing a controller.
                        // CurrentWindow must be a valid index into DialogueWindows or this throws.
                        if (Controller.DialogueWindows[Controller.CurrentWindow] == this)
                        {
                            if (Controller.ShowContinueButton)
                            {
                                ContinueButton.Visible = true;
                            }
                            else
                            {
                                ContinueButton.Visible = false;
                            }
                        }
                        else
                        {
                            ContinueButton.Visible = false;
                        }
                    }
                }
            }
            else
            {
                if (ContinueButton != null)
                {
                    ContinueButton.Visible = false;
                }
            }
        }

        // Draw
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Only the background sprite is drawn here. The text and button are separate objects
            // built in the constructor.
            if (visible)
            {
                // Frame 0 because the sheet is a single 1x1 tile.
                sprite.Draw(spriteBatch, 0, position, color, rotation, scale);
            }
        }

        public override void PreRender()
        {
        }
    }
}
