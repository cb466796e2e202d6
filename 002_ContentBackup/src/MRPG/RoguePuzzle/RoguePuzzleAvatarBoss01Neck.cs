using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


using MRPG.RoguePuzzle;

namespace MRPG.RoguePuzzle
{
    /// <summary>
    /// Draws a hydra neck as one sprite repeated along a straight line from a fixed base to the
    /// head, each segment smaller than the one before it, one layer below the head.
    /// </summary>
    public class RoguePuzzleAvatarBoss01Neck : MRPGDrawableObject
    {
        // Index based array that stores the neck positions. Index 0 = body, Last index = head
        private RoguePuzzleAvatar Head;
        private float[] NeckSegmentScale;

        // Used to calculate position for each segment
        private Vector2 BasePosition;
        private Vector2 HeadPositionOffset;
        private Vector2[] NeckSegmentPosition;

        public RoguePuzzleAvatarBoss01Neck(int numberOfSegments, float neckMinimumSize, Vector2 basePosition, RoguePuzzleAvatar head, Vector2 headPositionOffset)
        {
            // Head must be non-null: its Owner loads the texture and its Layer sets the draw
            // layer.
            Head = head;
            Owner = Head.Owner;

            NeckSegmentScale = new float[numberOfSegments];

            // Figure how much to take off each segment to fit the minimum neck size for the last one
            float howMuchToSubtract = (1 - neckMinimumSize) / numberOfSegments;

            // With 4 segments and a minimum of 0.6 the step is 0.1, giving scales 1, 0.9, 0.8 and
            // 0.7. With zero segments nothing is filled.
            for (int i = 0; i < numberOfSegments; i++)
            {
                NeckSegmentScale[i] = 1f - (howMuchToSubtract * i);
            }

            BasePosition = basePosition;
            HeadPositionOffset = headPositionOffset;

            NeckSegmentPosition = new Vector2[numberOfSegments];
            for (int i = 0; i < numberOfSegments; i++)
            {
                NeckSegmentPosition[i] = new Vector2(0);
            }

            // Auto Define Static Image
            Texture2D t = Owner.LoadTexture(@"Images\\Enigma Dungeons\\boss01HydraNeck");
            sprite = new SpriteSheet(t, new IVector2(1));


            // Auto Define Position
            position = new Vector2(0f);

            visibility = 1;
            visible = true;
            rotation = 0;
            scale = Vector2.One;

            // Draw information
            layer = Head.Layer - 1;

            // Initialize Draw
            InitializeDraw();
        }

        /// <summary>
        /// Positions are rebuilt every frame from the head's current position, so the neck follows
        /// the head.
        /// </summary>
        public override void Process()
        {
            Vector2 HeadPosition = Head.Position + HeadPositionOffset;
            // Set neck position
            for (int i = 0; i < NeckSegmentPosition.Length; i++)
            {
                float weight = i; // Change weight to affect the distance between segments
                // The fraction is i / n. With 4 segments that is 0, 0.25, 0.5 and 0.75, so segment
                // 0 sits on the base and no segment reaches the head.
                NeckSegmentPosition[i] = Vector2.Lerp(BasePosition, HeadPosition, weight / NeckSegmentPosition.Length);
            }

            // Copy the layer location of the head, and remove one
            layer = Head.Layer - 1;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < NeckSegmentPosition.Length; i++)
            {
                // The scale is uniform on both axes, largest at the base.
                sprite.Draw(spriteBatch, 0, NeckSegmentPosition[i], Color.White, 0, new Vector2(1f * NeckSegmentScale[i]));
            }
        }

        public override void PreRender()
        {

        }
    }
}
