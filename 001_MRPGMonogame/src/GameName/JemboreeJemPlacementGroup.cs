/*
 * Holds the up to four jems of a placement group at a fixed screen spot. A JemboreeTestGroup
 * snapshots their kinds so they can be rotated and checked against board cells before placement.
 * It reads cells through Controller.BoardRef and treats empty slots as fitting anywhere.
 */
using System;
using Microsoft.Xna.Framework;
using MRPG;

namespace GameName
{
    public class JemboreeJemPlacementGroup : MRPGObject 
    {
        private JemboreeController controller;
        

        /// <summary>
        /// Four slots; both create methods fill only slot 0 and clear the rest.
        /// </summary>
        public Jem[] Jems;
        public Vector2 Position;

        public JemboreeJemPlacementGroup(Scene s, JemboreeController cont, int group)
        {
            Owner = s;
            controller = cont;

            Jems = new Jem[4];
            for (int i = 0; i <= 3; i++)
                Jems[i] = null;

            // Group -1 parks the group off screen at (-1000, -1000), 0 sits at the controller's
            // board position and 1 to 3 sit at fixed offsets with smaller X and Y; any other value
            // leaves Position at its default.
            switch (group)
            {
                case -1:
                    Position = new Vector2(-1000.0f);
                    break;
                case 0:
                    Position = controller.BoardPosition;
                    break;
                case 1:
                    Position = new Vector2(controller.BoardPosition.X - 880.0f, controller.BoardPosition.Y - 80.0f);
                    break;
                case 2:
                    Position = new Vector2(controller.BoardPosition.X - 700.0f, controller.BoardPosition.Y - 300.0f);
                    break;
                case 3:
                    Position = new Vector2(controller.BoardPosition.X - 520.0f, controller.BoardPosition.Y - 80.0f);
                    break;
            }
            

            Initialize();
        }

        public override void Process()
        {
            
        }

        public void CreateJems()
        {
            // The jem is offset by -50 on each axis from Position, half of a 100-unit cell, and
            // placed on layer 10.
            Jems[0] = new Jem(Owner, controller.StarterJemType(), new Vector2(Position.X - 50, Position.Y - 50));
            Jems[0].Layer = 10;
            Jems[1] = null;
            Jems[2] = null;
            Jems[3] = null;
        }

        public void CreateBoardStartJems()
        {
            Jems[0] = new Jem(Owner, controller.StarterJemType(), new Vector2(Position.X - 50, Position.Y - 50));
            // Same as CreateJems, but it also records a board coordinate built from 3.
            Jems[0].BoardPosition = new IVector2(3);
            Jems[0].Layer = 10;
            Jems[1] = null;
            Jems[2] = null;
            Jems[3] = null;
        }

    }

    /// <summary>
    /// Copy of a placement group's slot kinds, so rotations can be tried without moving the jems
    /// themselves.
    /// </summary>
    public class JemboreeTestGroup
    {
        private JemboreeController Controller;

        public JemTestType[] TestJems;

        public JemboreeTestGroup(JemboreeController cont, JemboreeJemPlacementGroup testGroup)
        {
            Controller = cont;

            TestJems = new JemTestType[4];
            for (int i = 0; i <= 3; i++)
            {
                if (testGroup.Jems[i] == null)
                {
                    TestJems[i] = JemTestType.None;
                }
                else
                {
                    // MultiCompass jems get the Multi kind, every other jem gets Normal and empty
                    // slots get None.
                    if (testGroup.Jems[i].Type != JemType.MultiCompass)
                    {
                        TestJems[i] = JemTestType.Normal;
                    }
                    else
                    {
                        TestJems[i] = JemTestType.Multi;
                    }
                }
            }
        }

        /// <summary>
        /// Permutes the slots so that [A, B, C, D] becomes [C, A, D, B]; four calls restore the
        /// original order.
        /// </summary>
        public void Rotate()
        {
            JemTestType[] tempJems = new JemTestType[4];
            tempJems[0] = TestJems[2];
            tempJems[1] = TestJems[0];
            tempJems[2] = TestJems[3];
            tempJems[3] = TestJems[1];
            TestJems = tempJems;
        }

        /// <summary>
        /// Checks whether the jem in the given slot may go on cell (x, y). x and y index the board
        /// directly, so they must be in range. Normal jems need a cell that is not lost, not cut
        /// out and empty, Multi jems also accept a lost cell, and None always passes.
        /// </summary>
        public bool TestJemLocation(int jem, int x, int y)
        {
            switch (TestJems[jem])
            {
                case JemTestType.None:
                    return true;
                case JemTestType.Normal:
                    if (!Controller.BoardRef.Tile[x, y].LostLocation && !Controller.BoardRef.Tile[x, y].NonLocation && Controller.BoardRef.Tile[x, y].JemAtLocation == null)
                        return true;
                    break;
                case JemTestType.Multi:
                    if (!Controller.BoardRef.Tile[x, y].NonLocation && Controller.BoardRef.Tile[x, y].JemAtLocation == null)
                        return true;
                    break;
                default:
                    return true;
            }
            return false;
        }
    }
}
