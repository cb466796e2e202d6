/*
 * Launches moving floors from a fixed spawn point following a repeating on/off pattern. Each Act
 * call moves a cursor one step through GenerateList and wraps to the start. When the entry is
 * true, it takes the lowest-numbered inactive floor among the controller's first 150, places it at
 * GenerationPosition and sends it toward FirstPosition with the stored direction.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MRPG.RoguePuzzle
{
    public class RoguePuzzleMovingFloorGenerator
    {
        bool[] GenerateList;
        int currentPosition;
        Vector2 GenerationPosition;
        Vector2 FirstPosition;
        Direction direction;

        RoguePuzzleController controller;

        /// <summary>
        /// current is the step before the first one read, since Act increments before reading.
        /// </summary>
        public RoguePuzzleMovingFloorGenerator(RoguePuzzleController control, bool[] generateList, int current, Vector2 generatePosition, Vector2 firstPosition, Direction dir)
        {
            controller = control;
            GenerateList = generateList;
            currentPosition = current;
            GenerationPosition = generatePosition;
            FirstPosition = firstPosition;
            direction = dir;
        }

        public void Act()
        {
            // With a four-entry list and current at 3, the cursor wraps to 0.
            currentPosition++;

            if (currentPosition >= GenerateList.Count())
            {
                currentPosition = 0;
            }

            if (GenerateList[currentPosition])
            {
                bool notActive = false;
                int newFloorNumber = 0;

                // Keeps scanning until a free floor turns up, so at least one of the 150 must be
                // inactive for Act to return.
                while (!notActive)
                {
                    for (int i = 0; i <= 149; i++)
                    {
                        if (!notActive)
                        {
                            if (!controller.MovingFloor[i].Active)
                            {
                                notActive = true;
                                newFloorNumber = i;
                            }
                        }
                    }
                }

                controller.MovingFloor[newFloorNumber].Position = GenerationPosition;
                controller.MovingFloor[newFloorNumber].Active = true;
                controller.MovingFloor[newFloorNumber].direction = direction;
                // From here the floor moves itself toward FirstPosition on each of its Process
                // calls.
                controller.MovingFloor[newFloorNumber].PositionToMoveTo = FirstPosition;
            }
        }
    }
}
