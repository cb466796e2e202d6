/*
 * Holds the level-specific puzzle logic and occupant upkeep for the puzzle controller, all working
 * on the shared map tiles, the occupants list and the game, dungeon and level numbers.
 * FlamePillarActions turns one fixed tile per level between Pit and Exit, depending on whether
 * chosen pillar tiles are lit and, in two levels, whether any button-switch toggle is OffRight.
 * FlameButtonSwitchToggleMethod uses FlameButtonSwitchTogglePushed to find toggles just flipped to
 * OnLeft, then calls SetRotateFlame on nearby flame walls. SetRotateFlame turns a wall's spout
 * pattern a quarter-turn clockwise and restarts the flame and pillar animations across the map.
 * The rest sets draw layers, detects player and monster deaths, cancels ice slides and toggles
 * vine traps.
 */
namespace MRPG.RoguePuzzle
{
	public partial class RoguePuzzleController : MRPGObject
	{
		#region Level Specific. Used for making certain objects do things. ***

		/// <summary>
		/// For the current game, dungeon and level, opens or closes a single target tile as Exit or
		/// Pit, depending on which listed tiles have FlameActive; levels not listed here leave the
		/// map untouched.
		/// </summary>
		void FlamePillarActions()
		{
			// Game 1
			if (game == 1)
			{
				// Dungeon 4
				if (dungeon == 4)
				{
					#region Level 1

					if (level == 1)
					{
						// All three of these tiles must be lit at once; if any one goes out, the
						// else branch turns the exit back into a pit.
						if (map.Tile[3, 3].FlameActive && map.Tile[5, 3].FlameActive && map.Tile[5, 5].FlameActive)
						{
							// The Pit check makes the change and its animation run once, on the
							// step where the type changes, and not again on each later call while
							// the pillars stay lit.
							if (map.Tile[7, 4].Type == RogueMapTileType.Pit)
							{
								// Animation 1 plays when the tile becomes an exit and animation 0
								// when it reverts; PauseAtEndOfAnimation holds the last frame so
								// the tile stays drawn in its new state.
								map.Tile[7, 4].Type = RogueMapTileType.Exit;
								map.Tile[7, 4].Sprite1.Animation.ChangeAnimation(1, true);
								map.Tile[7, 4].Sprite1.Animation.Play();
								map.Tile[7, 4].Sprite1.Animation.PauseAtEndOfAnimation = true;
							}
						}
						else if (map.Tile[7, 4].Type != RogueMapTileType.Pit)
						{
							// Any type other than Pit, such as an Exit opened earlier, is turned
							// back to Pit once the condition fails.
							map.Tile[7, 4].Type = RogueMapTileType.Pit;
							map.Tile[7, 4].Sprite1.Animation.ChangeAnimation(0, true);
							map.Tile[7, 4].Sprite1.Animation.Play();
							map.Tile[7, 4].Sprite1.Animation.PauseAtEndOfAnimation = true;
						}
					}

					#endregion
					#region Level 2

					else if (level == 2)
					{
						// Same open and close pattern as level 1, with this level's three pillars
						// and target tile (4, 1).
						if (map.Tile[3, 3].FlameActive && map.Tile[6, 5].FlameActive && map.Tile[3, 6].FlameActive)
						{
							if (map.Tile[4, 1].Type == RogueMapTileType.Pit)
							{
								map.Tile[4, 1].Type = RogueMapTileType.Exit;
								map.Tile[4, 1].Sprite1.Animation.ChangeAnimation(1, true);
								map.Tile[4, 1].Sprite1.Animation.Play();
								map.Tile[4, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
							}
						}
						else if (map.Tile[4, 1].Type != RogueMapTileType.Pit)
						{
							map.Tile[4, 1].Type = RogueMapTileType.Pit;
							map.Tile[4, 1].Sprite1.Animation.ChangeAnimation(0, true);
							map.Tile[4, 1].Sprite1.Animation.Play();
							map.Tile[4, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
						}
					}

					#endregion
					#region Level 3

					else if (level == 3)
					{
						if (map.Tile[7, 5].FlameActive && map.Tile[6, 6].FlameActive && map.Tile[2, 7].FlameActive)
						{
							if (map.Tile[3, 1].Type == RogueMapTileType.Pit)
							{
								map.Tile[3, 1].Type = RogueMapTileType.Exit;
								map.Tile[3, 1].Sprite1.Animation.ChangeAnimation(1, true);
								map.Tile[3, 1].Sprite1.Animation.Play();
								map.Tile[3, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
							}
						}
						else if (map.Tile[3, 1].Type != RogueMapTileType.Pit)
						{
							map.Tile[3, 1].Type = RogueMapTileType.Pit;
							map.Tile[3, 1].Sprite1.Animation.ChangeAnimation(0, true);
							map.Tile[3, 1].Sprite1.Animation.Play();
							map.Tile[3, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
						}
					}

					#endregion
					#region Level 4

					else if (level == 4)
					{
						// This level needs four lit pillars before (10, 3) opens.
						if (map.Tile[1, 4].FlameActive && map.Tile[4, 4].FlameActive && map.Tile[9, 5].FlameActive && map.Tile[1, 6].FlameActive)
						{
							if (map.Tile[10, 3].Type == RogueMapTileType.Pit)
							{
								map.Tile[10, 3].Type = RogueMapTileType.Exit;
								map.Tile[10, 3].Sprite1.Animation.ChangeAnimation(1, true);
								map.Tile[10, 3].Sprite1.Animation.Play();
								map.Tile[10, 3].Sprite1.Animation.PauseAtEndOfAnimation = true;
							}
						}
						else if (map.Tile[10, 3].Type != RogueMapTileType.Pit)
						{
							map.Tile[10, 3].Type = RogueMapTileType.Pit;
							map.Tile[10, 3].Sprite1.Animation.ChangeAnimation(0, true);
							map.Tile[10, 3].Sprite1.Animation.Play();
							map.Tile[10, 3].Sprite1.Animation.PauseAtEndOfAnimation = true;
						}
					}

					#endregion
					#region Level 5

					else if (level == 5)
					{
						// Only the single pillar at (8, 2) controls the target tile (4, 6) in this
						// level.
						if (map.Tile[8, 2].FlameActive)
						{
							if (map.Tile[4, 6].Type == RogueMapTileType.Pit)
							{
								map.Tile[4, 6].Type = RogueMapTileType.Exit;
								map.Tile[4, 6].Sprite1.Animation.ChangeAnimation(1, true);
								map.Tile[4, 6].Sprite1.Animation.Play();
								map.Tile[4, 6].Sprite1.Animation.PauseAtEndOfAnimation = true;
							}
						}
						else if (map.Tile[4, 6].Type != RogueMapTileType.Pit)
						{
							map.Tile[4, 6].Type = RogueMapTileType.Pit;
							map.Tile[4, 6].Sprite1.Animation.ChangeAnimation(0, true);
							map.Tile[4, 6].Sprite1.Animation.Play();
							map.Tile[4, 6].Sprite1.Animation.PauseAtEndOfAnimation = true;
						}
					}

					#endregion
					#region Level 6

					else if (level == 6)
					{
						if (map.Tile[1, 3].FlameActive && map.Tile[7, 3].FlameActive && map.Tile[7, 5].FlameActive && map.Tile[5, 7].FlameActive)
						{
							if (map.Tile[9, 6].Type == RogueMapTileType.Pit)
							{
								map.Tile[9, 6].Type = RogueMapTileType.Exit;
								map.Tile[9, 6].Sprite1.Animation.ChangeAnimation(1, true);
								map.Tile[9, 6].Sprite1.Animation.Play();
								map.Tile[9, 6].Sprite1.Animation.PauseAtEndOfAnimation = true;
							}
						}
						else if (map.Tile[9, 6].Type != RogueMapTileType.Pit)
						{
							map.Tile[9, 6].Type = RogueMapTileType.Pit;
							map.Tile[9, 6].Sprite1.Animation.ChangeAnimation(0, true);
							map.Tile[9, 6].Sprite1.Animation.Play();
							map.Tile[9, 6].Sprite1.Animation.PauseAtEndOfAnimation = true;
						}
					}

					#endregion
					#region Level 7

					else if (level == 7)
					{
						if (map.Tile[5, 1].FlameActive && map.Tile[2, 3].FlameActive && map.Tile[1, 5].FlameActive)
						{
							if (map.Tile[7, 7].Type == RogueMapTileType.Pit)
							{
								map.Tile[7, 7].Type = RogueMapTileType.Exit;
								map.Tile[7, 7].Sprite1.Animation.ChangeAnimation(1, true);
								map.Tile[7, 7].Sprite1.Animation.Play();
								map.Tile[7, 7].Sprite1.Animation.PauseAtEndOfAnimation = true;
							}
						}
						else if (map.Tile[7, 7].Type != RogueMapTileType.Pit)
						{
							map.Tile[7, 7].Type = RogueMapTileType.Pit;
							map.Tile[7, 7].Sprite1.Animation.ChangeAnimation(0, true);
							map.Tile[7, 7].Sprite1.Animation.Play();
							map.Tile[7, 7].Sprite1.Animation.PauseAtEndOfAnimation = true;
						}
					}

					#endregion
					#region Level 8

					else if (level == 8)
					{
						if (map.Tile[5, 2].FlameActive && map.Tile[9, 3].FlameActive && map.Tile[2, 5].FlameActive)
						{
							if (map.Tile[11, 2].Type == RogueMapTileType.Pit)
							{
								map.Tile[11, 2].Type = RogueMapTileType.Exit;
								map.Tile[11, 2].Sprite1.Animation.ChangeAnimation(1, true);
								map.Tile[11, 2].Sprite1.Animation.Play();
								map.Tile[11, 2].Sprite1.Animation.PauseAtEndOfAnimation = true;
							}
						}
						else if (map.Tile[11, 2].Type != RogueMapTileType.Pit)
						{
							map.Tile[11, 2].Type = RogueMapTileType.Pit;
							map.Tile[11, 2].Sprite1.Animation.ChangeAnimation(0, true);
							map.Tile[11, 2].Sprite1.Animation.Play();
							map.Tile[11, 2].Sprite1.Animation.PauseAtEndOfAnimation = true;
						}
					}

					#endregion
					#region Level 9

					else if (level == 9)
					{
						// Two lit pillars are enough to open (11, 1) in this level.
						if (map.Tile[6, 2].FlameActive && map.Tile[8, 6].FlameActive)
						{
							if (map.Tile[11, 1].Type == RogueMapTileType.Pit)
							{
								map.Tile[11, 1].Type = RogueMapTileType.Exit;
								map.Tile[11, 1].Sprite1.Animation.ChangeAnimation(1, true);
								map.Tile[11, 1].Sprite1.Animation.Play();
								map.Tile[11, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
							}
						}
						else if (map.Tile[11, 1].Type != RogueMapTileType.Pit)
						{
							map.Tile[11, 1].Type = RogueMapTileType.Pit;
							map.Tile[11, 1].Sprite1.Animation.ChangeAnimation(0, true);
							map.Tile[11, 1].Sprite1.Animation.Play();
							map.Tile[11, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
						}
					}

					#endregion
				}
				// Dungeon 6
				else if (dungeon == 6)
				{
					#region Level 5

					if (level == 5)
					{
						// Starts true and is cleared by any toggle tile found OffRight, so a map
						// with no toggle tiles counts as all switched on.
						bool allSwitchesOn = true;
						// Checks if all the Button & Switch Toggles are on.
						foreach (RoguePuzzleMapTileData t in map.Tile)
						{
							// Tiles whose BST is None hold no toggle, and their BSTS is not read.
							if (t.BST != ButtonSwitchToggle.None)
							{
								// Only the OffRight state counts as off; any other state leaves
								// allSwitchesOn unchanged.
								if (t.BSTS == ButtonSwitchToggleState.OffRight)
								{
									allSwitchesOn = false;
								}
							}
						}
						// Both the lit pillar at (7, 5) and the switch check must hold; if either
						// fails, the target tile (19, 7) reverts to a pit.
						if (map.Tile[7, 5].FlameActive && allSwitchesOn != false)
						{
							if (map.Tile[19, 7].Type == RogueMapTileType.Pit)
							{
								map.Tile[19, 7].Type = RogueMapTileType.Exit;
								map.Tile[19, 7].Sprite1.Animation.ChangeAnimation(1, true);
								map.Tile[19, 7].Sprite1.Animation.Play();
								map.Tile[19, 7].Sprite1.Animation.PauseAtEndOfAnimation = true;
							}
						}
						else if (map.Tile[19, 7].Type != RogueMapTileType.Pit)
						{
							map.Tile[19, 7].Type = RogueMapTileType.Pit;
							map.Tile[19, 7].Sprite1.Animation.ChangeAnimation(0, true);
							map.Tile[19, 7].Sprite1.Animation.Play();
							map.Tile[19, 7].Sprite1.Animation.PauseAtEndOfAnimation = true;
						}
					}

					#endregion
					#region Level 6

					// Repeats the level 5 switch scan, here with pillar (9, 6) and target tile
					// (11, 10).
					if (level == 6)
					{
						bool allSwitchesOn = true;
						// Checks if all the Button & Switch Toggles are on.
						foreach (RoguePuzzleMapTileData t in map.Tile)
						{
							if (t.BST != ButtonSwitchToggle.None)
							{
								if (t.BSTS == ButtonSwitchToggleState.OffRight)
								{
									allSwitchesOn = false;
								}
							}
						}
						if (map.Tile[9, 6].FlameActive && allSwitchesOn != false)
						{
							if (map.Tile[11, 10].Type == RogueMapTileType.Pit)
							{
								map.Tile[11, 10].Type = RogueMapTileType.Exit;
								map.Tile[11, 10].Sprite1.Animation.ChangeAnimation(1, true);
								map.Tile[11, 10].Sprite1.Animation.Play();
								map.Tile[11, 10].Sprite1.Animation.PauseAtEndOfAnimation = true;
							}
						}
						else if (map.Tile[11, 10].Type != RogueMapTileType.Pit)
						{
							map.Tile[11, 10].Type = RogueMapTileType.Pit;
							map.Tile[11, 10].Sprite1.Animation.ChangeAnimation(0, true);
							map.Tile[11, 10].Sprite1.Animation.Play();
							map.Tile[11, 10].Sprite1.Animation.PauseAtEndOfAnimation = true;
						}
					}

					#endregion
				}
			}
		}

		/// <summary>
		/// Checks each toggle tile listed for the current level and, for each one just pushed,
		/// rotates the flame walls listed under it.
		/// </summary>
		void FlameButtonSwitchToggleMethod()
		{
			if (game == 1)
			{
				#region Dungeon 4 - Level 1

				if (dungeon == 4)
				{
					if (level == 1)
					{
						// (6, 4) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(6, 4))
						{
							// Rotates the wall one step next to the toggle at (6, 4).
							SetRotateFlame(5, 4);
						}

						// (4, 5) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(4, 5))
						{
							SetRotateFlame(4, 4);
						}
					}
					#endregion
					#region Level 2

					else if (level == 2)
					{
						// (4, 3) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(4, 3))
						{
							// One toggle can rotate more than one wall; each listed tile turns a
							// single quarter-step.
							SetRotateFlame(4, 2);
							SetRotateFlame(4, 4);
						}
					}
					#endregion
					#region Level 3

					else if (level == 3)
					{
						// (5, 4) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(5, 4))
						{
							SetRotateFlame(4, 4);
							SetRotateFlame(5, 5);
						}

						// (5, 6) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(5, 6))
						{
							SetRotateFlame(5, 5);
							SetRotateFlame(4, 6);
							SetRotateFlame(5, 7);
						}

						// (4, 8) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(4, 8))
						{
							SetRotateFlame(4, 7);
						}
					}
					#endregion
					#region Level 4

					else if (level == 4)
					{
						// (5, 3) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(5, 3))
						{
							SetRotateFlame(5, 2);
							SetRotateFlame(4, 3);
						}

						// (9, 3) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(9, 3))
						{
							SetRotateFlame(8, 3);
						}

						// (4, 5) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(4, 5))
						{
							SetRotateFlame(3, 5);
							SetRotateFlame(4, 6);
						}
					}
					#endregion
					#region Level 5

					else if (level == 5)
					{
						// (6, 2) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(6, 2))
						{
							SetRotateFlame(7, 2);
							SetRotateFlame(6, 3);
						}

						// (2, 6) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(2, 6))
						{
							SetRotateFlame(2, 5);
						}
					}
					#endregion
					#region Level 6

					else if (level == 6)
					{
						// (2, 2) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(2, 2))
						{
							// Several toggles in this level list the same tiles, for example (3,
							// 2) under both (2, 2) and (4, 2), so each of those presses turns that
							// tile by a step.
							SetRotateFlame(2, 1);
							SetRotateFlame(1, 2);
							SetRotateFlame(3, 2);
							SetRotateFlame(2, 3);
						}

						// (4, 2) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(4, 2))
						{
							SetRotateFlame(4, 1);
							SetRotateFlame(3, 2);
							SetRotateFlame(5, 2);
							SetRotateFlame(4, 3);
						}

						// (6, 2) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(6, 2))
						{
							SetRotateFlame(6, 1);
							SetRotateFlame(5, 2);
							SetRotateFlame(7, 2);
							SetRotateFlame(6, 3);
						}

						// (2, 4) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(2, 4))
						{
							SetRotateFlame(2, 3);
							SetRotateFlame(1, 4);
							SetRotateFlame(3, 4);
							SetRotateFlame(2, 5);
						}

						// (4, 4) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(4, 4))
						{
							SetRotateFlame(4, 3);
							SetRotateFlame(3, 4);
							SetRotateFlame(5, 4);
							SetRotateFlame(4, 5);
						}

						// (6, 4) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(6, 4))
						{
							SetRotateFlame(6, 3);
							SetRotateFlame(5, 4);
							SetRotateFlame(7, 4);
							SetRotateFlame(6, 5);
						}

						// (4, 6) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(4, 6))
						{
							SetRotateFlame(4, 5);
							SetRotateFlame(3, 6);
							SetRotateFlame(5, 6);
							SetRotateFlame(4, 7);
						}

						// (6, 6) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(6, 6))
						{
							SetRotateFlame(6, 5);
							SetRotateFlame(5, 6);
							SetRotateFlame(7, 6);
							SetRotateFlame(6, 7);
						}

						// (8, 6) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(8, 6))
						{
							SetRotateFlame(7, 6);
						}
					}
					#endregion
					#region Level 7

					else if (level == 7)
					{
						// (8, 1) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(8, 1))
						{
							SetRotateFlame(8, 2);
						}

						// (3, 2) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(3, 2))
						{
							SetRotateFlame(3, 3);
						}

						// (2, 4) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(2, 4))
						{
							SetRotateFlame(3, 4);
							SetRotateFlame(2, 5);
						}

						// (8, 4) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(8, 4))
						{
							SetRotateFlame(7, 4);
						}

						// (3, 6) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(3, 6))
						{
							SetRotateFlame(3, 5);
						}
					}
					#endregion
					#region Level 8

					else if (level == 8)
					{
						// (9, 6) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(9, 6))
						{
							SetRotateFlame(9, 7);
						}

						// (6, 7) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(6, 7))
						{
							SetRotateFlame(5, 7);
							SetRotateFlame(7, 7);
						}
					}
					#endregion
					#region Level 9

					else if (level == 9)
					{
						// (8, 2) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(8, 2))
						{
							SetRotateFlame(8, 3);
						}

						// (3, 3) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(3, 3))
						{
							SetRotateFlame(3, 4);
						}

						// (5, 5) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(5, 5))
						{
							SetRotateFlame(5, 4);
						}

						// (9, 5) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(9, 5))
						{
							SetRotateFlame(10, 5);
							SetRotateFlame(9, 6);
						}
					}
					#endregion
				}

				#region Dungeon 6 - Level 5

				// Dungeon 6 is checked in two separate blocks, one per level; since dungeon and
				// level each hold a single value, at most one of them runs.
				if (dungeon == 6)
				{
					if (level == 5)
					{
						// (7, 3) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(7, 3))
						{
							SetRotateFlame(7, 4);
						}
					}
				}

				#endregion

				#region Dungeon 6 - Level 6

				if (dungeon == 6)
				{
					if (level == 6)
					{
						// (3, 3) Flame Rotation

						// Is the button & switch currently rotated to the left?
						if (FlameButtonSwitchTogglePushed(3, 3))
						{
							SetRotateFlame(3, 2);
						}
					}
				}

				#endregion
			}
		}

		/// <summary>
		/// Reports a toggle at (x, y) as pushed only when it is in the OnLeft state and its
		/// ButtonChange flag is set, so a toggle left sitting in OnLeft does not rotate walls again
		/// unless ButtonChange is set again.
		/// </summary>
		bool FlameButtonSwitchTogglePushed(int x, int y)
		{
			return (map.Tile[x, y].BSTS == ButtonSwitchToggleState.OnLeft && map.Tile[x, y].ButtonChange);
		}

		/// <summary>
		/// Advances the flame wall at (x, y) one quarter-turn clockwise and rewrites its
		/// FlameWallSpouts to match. Index 0 is up, 1 is left, 2 is right and 3 is down, as the
		/// single-spout cases show: Up becomes Right and sets only index 2.
		/// </summary>
		void SetRotateFlame(int x, int y)
		{
			// The "Fire" sound is paused on every call, even when the tile holds no wall that can
			// turn.
			AudioManager.PauseSoundEffect("Fire");

			// None and UpDownLeftRight match no branch below, so the tile is left as it is and
			// turnCause blocks the animation and rotation work.
			bool turnCause = true;

			if (map.Tile[x, y].TypeOfFlameWall == FlameType.None || map.Tile[x, y].TypeOfFlameWall == FlameType.UpDownLeftRight)
			{
				turnCause = false;
			}

			// Single spouts cycle Up, Right, Down, Left, then back to Up.
			if (map.Tile[x, y].TypeOfFlameWall == FlameType.Up)
			{
				map.Tile[x, y].TypeOfFlameWall = FlameType.Right;
				map.Tile[x, y].FlameWallSpouts[0] = false;
				map.Tile[x, y].FlameWallSpouts[1] = false;
				map.Tile[x, y].FlameWallSpouts[2] = true;
				map.Tile[x, y].FlameWallSpouts[3] = false;
			}
			else if (map.Tile[x, y].TypeOfFlameWall == FlameType.Down)
			{
				map.Tile[x, y].TypeOfFlameWall = FlameType.Left;
				map.Tile[x, y].FlameWallSpouts[0] = false;
				map.Tile[x, y].FlameWallSpouts[1] = true;
				map.Tile[x, y].FlameWallSpouts[2] = false;
				map.Tile[x, y].FlameWallSpouts[3] = false;
			}
			else if (map.Tile[x, y].TypeOfFlameWall == FlameType.Left)
			{
				map.Tile[x, y].TypeOfFlameWall = FlameType.Up;
				map.Tile[x, y].FlameWallSpouts[0] = true;
				map.Tile[x, y].FlameWallSpouts[1] = false;
				map.Tile[x, y].FlameWallSpouts[2] = false;
				map.Tile[x, y].FlameWallSpouts[3] = false;
			}
			else if (map.Tile[x, y].TypeOfFlameWall == FlameType.Right)
			{
				map.Tile[x, y].TypeOfFlameWall = FlameType.Down;
				map.Tile[x, y].FlameWallSpouts[0] = false;
				map.Tile[x, y].FlameWallSpouts[1] = false;
				map.Tile[x, y].FlameWallSpouts[2] = false;
				map.Tile[x, y].FlameWallSpouts[3] = true;
			}
			else if (map.Tile[x, y].TypeOfFlameWall == FlameType.UpDown)
			{
				// UpDown and LeftRight swap with each other, since a quarter-turn of a straight
				// pair gives the other pair.
				map.Tile[x, y].TypeOfFlameWall = FlameType.LeftRight;
				map.Tile[x, y].FlameWallSpouts[0] = false;
				map.Tile[x, y].FlameWallSpouts[1] = true;
				map.Tile[x, y].FlameWallSpouts[2] = true;
				map.Tile[x, y].FlameWallSpouts[3] = false;
			}
			else if (map.Tile[x, y].TypeOfFlameWall == FlameType.LeftRight)
			{
				map.Tile[x, y].TypeOfFlameWall = FlameType.UpDown;
				map.Tile[x, y].FlameWallSpouts[0] = true;
				map.Tile[x, y].FlameWallSpouts[1] = false;
				map.Tile[x, y].FlameWallSpouts[2] = false;
				map.Tile[x, y].FlameWallSpouts[3] = true;
			}
			else if (map.Tile[x, y].TypeOfFlameWall == FlameType.UpRight)
			{
				// Corner pairs cycle UpRight, DownRight, DownLeft, UpLeft, then back to UpRight,
				// each one a clockwise quarter-turn.
				map.Tile[x, y].TypeOfFlameWall = FlameType.DownRight;
				map.Tile[x, y].FlameWallSpouts[0] = false;
				map.Tile[x, y].FlameWallSpouts[1] = false;
				map.Tile[x, y].FlameWallSpouts[2] = true;
				map.Tile[x, y].FlameWallSpouts[3] = true;
			}
			else if (map.Tile[x, y].TypeOfFlameWall == FlameType.UpLeft)
			{
				map.Tile[x, y].TypeOfFlameWall = FlameType.UpRight;
				map.Tile[x, y].FlameWallSpouts[0] = true;
				map.Tile[x, y].FlameWallSpouts[1] = false;
				map.Tile[x, y].FlameWallSpouts[2] = true;
				map.Tile[x, y].FlameWallSpouts[3] = false;
			}
			else if (map.Tile[x, y].TypeOfFlameWall == FlameType.DownRight)
			{
				map.Tile[x, y].TypeOfFlameWall = FlameType.DownLeft;
				map.Tile[x, y].FlameWallSpouts[0] = false;
				map.Tile[x, y].FlameWallSpouts[1] = true;
				map.Tile[x, y].FlameWallSpouts[2] = false;
				map.Tile[x, y].FlameWallSpouts[3] = true;
			}
			else if (map.Tile[x, y].TypeOfFlameWall == FlameType.DownLeft)
			{
				map.Tile[x, y].TypeOfFlameWall = FlameType.UpLeft;
				map.Tile[x, y].FlameWallSpouts[0] = true;
				map.Tile[x, y].FlameWallSpouts[1] = true;
				map.Tile[x, y].FlameWallSpouts[2] = false;
				map.Tile[x, y].FlameWallSpouts[3] = false;
			}
			else if (map.Tile[x, y].TypeOfFlameWall == FlameType.UpDownRight)
			{
				// Three-spout walls turn by moving the one closed side clockwise: closed Left,
				// then Up, then Right, then Down. For example, UpDownRight has spouts 0, 2 and 3
				// open and becomes DownLeftRight with 1, 2 and 3 open.
				map.Tile[x, y].TypeOfFlameWall = FlameType.DownLeftRight;
				map.Tile[x, y].FlameWallSpouts[0] = false;
				map.Tile[x, y].FlameWallSpouts[1] = true;
				map.Tile[x, y].FlameWallSpouts[2] = true;
				map.Tile[x, y].FlameWallSpouts[3] = true;
			}
			else if (map.Tile[x, y].TypeOfFlameWall == FlameType.DownLeftRight)
			{
				map.Tile[x, y].TypeOfFlameWall = FlameType.UpDownLeft;
				map.Tile[x, y].FlameWallSpouts[0] = true;
				map.Tile[x, y].FlameWallSpouts[1] = true;
				map.Tile[x, y].FlameWallSpouts[2] = false;
				map.Tile[x, y].FlameWallSpouts[3] = true;
			}
			else if (map.Tile[x, y].TypeOfFlameWall == FlameType.UpDownLeft)
			{
				map.Tile[x, y].TypeOfFlameWall = FlameType.UpLeftRight;
				map.Tile[x, y].FlameWallSpouts[0] = true;
				map.Tile[x, y].FlameWallSpouts[1] = true;
				map.Tile[x, y].FlameWallSpouts[2] = true;
				map.Tile[x, y].FlameWallSpouts[3] = false;
			}
			else if (map.Tile[x, y].TypeOfFlameWall == FlameType.UpLeftRight)
			{
				map.Tile[x, y].TypeOfFlameWall = FlameType.UpDownRight;
				map.Tile[x, y].FlameWallSpouts[0] = true;
				map.Tile[x, y].FlameWallSpouts[1] = false;
				map.Tile[x, y].FlameWallSpouts[2] = true;
				map.Tile[x, y].FlameWallSpouts[3] = true;
			}

			// If actually flame is being rotated...
			if (turnCause)
			{
				// The target angle is 90 degrees past the sprite's current rotation, matching the
				// clockwise step of the spout flags above. For example, a sprite at 180 gets a
				// target of 270.
				map.Tile[x, y].FlameWallRotating = true;
				map.Tile[x, y].FlameRotateTo = 90f + map.Tile[x, y].Sprite1.Rotation;

				// Scans every tile on the map, not only the rotated wall, because changing a spout
				// can change where fire reaches.
				for (int w = 0; w <= map.TileCount.X - 1; w++)
				{
					for (int h = 0; h <= map.TileCount.Y - 1; h++)
					{
						if (map.Tile[w, h].Type == RogueMapTileType.Flame)
						{
							// Checks all five flame sprites of the tile, indexes 0 through 4, and
							// moves each one that is on animation 2 to animation 3, holding its
							// last frame.
							for (int i = 0; i <= 4; i++)
							{
								if (map.Tile[w, h].FlameSprites[i].Animation.CurrentAnimation == 2)
								{
									map.Tile[w, h].FlameSprites[i].Animation.Play(3, true);
									map.Tile[w, h].FlameSprites[i].Animation.PauseAtEndOfAnimation = true;
								}
							}
						}
						else if (map.Tile[w, h].Type == RogueMapTileType.FlamePillar
							 && map.Tile[w, h].TypeOfFlamePillar == FlamePillarType.OnOnlyWhenLit
							 && map.Tile[w, h].Sprite1.Animation.CurrentAnimation == 1)
						{
							// Pillars of type OnOnlyWhenLit that are on animation 1 switch to
							// animation 2, so their lit state is redrawn after the rotation.
							map.Tile[w, h].Sprite1.Animation.Play(2, true);
							map.Tile[w, h].Sprite1.Animation.PauseAtEndOfAnimation = true;
						}
					}
				}
			}
		}

		#endregion

		#region Player & Monster ***

		/// <summary>
		/// Puts the occupants in the correct order in the layers. Makes certain ones appear above others.
		/// </summary>
		public void RealignRoguePuzzleOccupantLayer()
		{
			// Sets each occupant's Layer from its map row, so occupants lower on the map draw
			// above those higher up.
			foreach (RoguePuzzleAvatar o in occupants)
			{
				// The row is multiplied by 10 so the small offsets below never reach the next row.
				// For example, an alive occupant at Y = 4 gets 40, a dead flame pillar there gets
				// 42, and Y = 5 starts at 50.
				o.Layer = o.MapPosition.Y;
				o.Layer *= 10;

				if (!o.Alive)
				{
					o.Layer += 1;
				}

				if (o.Type == RoguePuzzleAvatarType.FlamePillar)
				{
					o.Layer += 1;
				}
			}
		}

		/// <summary>
		/// Returns whether the player's current tile or an occupant there kills the player. With
		/// first set, the pit and spike checks are skipped and only the monster and flame checks
		/// apply.
		/// </summary>
		bool PlayerDead(bool first)
		{
			bool playerDead = false;

			// Did a monster die?
			foreach (RoguePuzzleAvatar o in occupants)
			{
				if (o.Type != RoguePuzzleAvatarType.Player)
				{
					// Any live non-player occupant counts, including blocks, bolts and pillars,
					// when IVector2.Equals reports its position equal to the player's.
					if (IVector2.Equals(new IVector2[] { playerAvatar.MapPosition, o.MapPosition }) && o.Alive)
					{
						playerDead = true;
					}
				}
			}

			// Did the flame light the Player up?
			if (map.Tile[playerAvatar.MapPosition.X, playerAvatar.MapPosition.Y].Type == RogueMapTileType.Flame)
			{
				// A Flame tile kills the player only while FlameActive is set.
				if (map.Tile[playerAvatar.MapPosition.X, playerAvatar.MapPosition.Y].FlameActive)
				{
					playerDead = true;
				}
			}

			// Did the Player walk onto some object immediately?
			if (!first)
			{
				// Is the player immediately dying from pits?
				if (map.Tile[playerAvatar.MapPosition.X, playerAvatar.MapPosition.Y].Type == RogueMapTileType.Pit)
				{
					// Spikes kill only while SpikesDeadly is set; a pit kills unconditionally.
					playerDead = true;
				}

				// Is the Player immediately dying from spikes?
				if (map.Tile[playerAvatar.MapPosition.X, playerAvatar.MapPosition.Y].Type == RogueMapTileType.Spike)
				{
					if (map.Tile[playerAvatar.MapPosition.X, playerAvatar.MapPosition.Y].SpikesDeadly)
					{
						playerDead = true;
					}
				}
			}

			return playerDead;
		}

		/// <summary>
		/// Starts the Player's death.
		/// </summary>
		public void PlayerDeath()
		{
			// Sets currentProcess to 100 and resets playerDeathProcess to 0, so the death handling
			// starts from zero.
			currentProcess = 100;
			playerDeathProcess = 0;
		}

		void MonsterDeath()
		{
			// Sorts the occupants with sortNormal before checking them, so they are checked in
			// that order.
			occupants.Sort(sortNormal);

			// Collects whether any creature died, so the death sound plays at most once per call
			// however many die.
			bool sound = false;

			// Check each monster.
			foreach (RoguePuzzleAvatar m in occupants)
			{
				// Only live non-player occupants are checked. The checks do not stop after one
				// matches, so several causes can apply to the same occupant in one pass.
				if (m.Alive)
				{
					if (m.Type != RoguePuzzleAvatarType.Player)
					{
						// Check Pit Death.
						if (map.Tile[m.MapPosition.X, m.MapPosition.Y].Type == RogueMapTileType.Pit)
						{
							m.Alive = false;

							// Blocks, bolts and flame pillars can fall into pits but make no death
							// sound.
							if (m.Type != RoguePuzzleAvatarType.Block && m.Type != RoguePuzzleAvatarType.Bolt && m.Type != RoguePuzzleAvatarType.FlamePillar)
							{
								sound = true;
							}
						}

						// Check Flame Death.
						if (map.Tile[m.MapPosition.X, m.MapPosition.Y].Type == RogueMapTileType.Flame)
						{
							if (map.Tile[m.MapPosition.X, m.MapPosition.Y].FlameActive)
							{
								m.Alive = false;

								if (m.Type != RoguePuzzleAvatarType.Block && m.Type != RoguePuzzleAvatarType.Bolt && m.Type != RoguePuzzleAvatarType.FlamePillar)
								{
									sound = true;
								}
							}
						}

						// Check Spike Death
						if (m.Type != RoguePuzzleAvatarType.Block && m.Type != RoguePuzzleAvatarType.FlamePillar)
						{
							// Spikes never kill blocks or flame pillars, because of the type check
							// just above.
							if (map.Tile[m.MapPosition.X, m.MapPosition.Y].Type == RogueMapTileType.Spike)
							{
								if (map.Tile[m.MapPosition.X, m.MapPosition.Y].SpikesDeadly)
								{
									m.Alive = false;

									if (m.Type != RoguePuzzleAvatarType.Block && m.Type != RoguePuzzleAvatarType.Bolt && m.Type != RoguePuzzleAvatarType.FlamePillar)
									{
										sound = true;
									}
								}
							}
						}

						// Check Bolt Death.
						if (m.Type == RoguePuzzleAvatarType.Bolt)
						{
							// A bolt dies once its column is 1 or less, whatever tile it is on.
							if (m.MapPosition.X <= 1)
							{
								m.Alive = false;
							}
						}

						// Make sure Snakes die when blocks fall.
						foreach (RoguePuzzleAvatar s in occupants)
						{
							// Any other occupant on a snake's tile dies, and each such match adds
							// a segment to the object found as "BossBodyMain". The snake's own
							// Alive flag is not checked.
							if (m != s && s.Type == RoguePuzzleAvatarType.Snake)
							{
								if (IVector2.Equals(new IVector2[] { m.MapPosition, s.MapPosition }))
								{
									m.Alive = false;

									if (m.Type != RoguePuzzleAvatarType.Block && m.Type != RoguePuzzleAvatarType.Bolt && m.Type != RoguePuzzleAvatarType.FlamePillar)
									{
										sound = true;
									}

									((RoguePuzzleBoss03Main)GameManager.SearchForFirstObjectName("BossBodyMain")).AddSegment();
								}
							}
						}
					}
				}
			}

			// A single "MonsterDeath" effect plays when at least one sound-making occupant died in
			// this pass.
			if (sound)
			{
				AudioManager.PlaySoundEffect("MonsterDeath");
			}
		}

		void StopIceSlide(RoguePuzzleAvatar o)
		{
			// Clears the slide flag and sets MapPositionPotential to a new vector built from
			// MapPosition, so the occupant has no pending target left to move toward.
			o.SlidingOnIce = false;
			o.MapPositionPotential = new IVector2(o.MapPosition);
		}

		void VineTrap()
		{
			// Vine Trap
			foreach (RoguePuzzleAvatar o in occupants)
			{
				// Every occupant except blocks can trip a vine; each call toggles a vine under any
				// such occupant.
				if (o.Type != RoguePuzzleAvatarType.Block)
				{
					if (map.Tile[o.MapPosition.X, o.MapPosition.Y].Type == RogueMapTileType.Vine)
					{
						// An untripped vine becomes tripped; a tripped one is released. Two
						// non-block occupants on the same vine in one pass would trip it and then
						// release it.
						if (!map.Tile[o.MapPosition.X, o.MapPosition.Y].VineTripped)
						{
							map.Tile[o.MapPosition.X, o.MapPosition.Y].VineTripped = true;
							// Draws the vine's first sprite one layer above the occupant, using
							// whatever Layer the occupant has when this runs, such as Y times 10
							// from RealignRoguePuzzleOccupantLayer.
							map.Tile[o.MapPosition.X, o.MapPosition.Y].Sprite1.Layer = o.Layer + 1;
							map.Tile[o.MapPosition.X, o.MapPosition.Y].Sprite1.Animation.Play(0, true);
							map.Tile[o.MapPosition.X, o.MapPosition.Y].Sprite2.Animation.Play(0, true);
						}
						else
						{
							// On release, both sprites go to layer -50, below the occupants'
							// row-based layers, and play animation 1.
							map.Tile[o.MapPosition.X, o.MapPosition.Y].VineTripped = false;
							map.Tile[o.MapPosition.X, o.MapPosition.Y].Sprite1.Layer = -50;
							map.Tile[o.MapPosition.X, o.MapPosition.Y].Sprite2.Layer = -50;
							map.Tile[o.MapPosition.X, o.MapPosition.Y].Sprite1.Animation.Play(1, true);
							map.Tile[o.MapPosition.X, o.MapPosition.Y].Sprite2.Animation.Play(1, true);
						}
					}
				}
			}
		}

		#endregion
	}
}
