/*
 * Saves and restores which dungeon levels are set, storing one true/false string per level. Saving
 * looks up sixty Contingent objects by name (dungeons 01 to 06, levels 01 to 10 in each), reads
 * their cBool flags in a fixed order and hands the list to DataManager for a save slot. Loading
 * reads slot 0 back from DataManager and writes each line, by position, into the cBool of the
 * matching entry of GameManager.Data. Both directions use GameManager's shared data, so it must
 * already hold these Contingent entries before either call.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MRPG;

#endregion

namespace GameName
{
		public static class GameDataManager
		{
			public static DataEnigmaDungeons Data = new DataEnigmaDungeons();

			/// <summary>
			/// This overload writes to slot 0, the same slot LoadGame reads, so a save made here is
			/// the one LoadGame restores.
			/// </summary>
			public static void SaveGame()
			{
				SaveGame(0);
			}
			/// <summary>
			/// Builds the list dungeon by dungeon, and level by level within each dungeon, so the
			/// string at index i always stands for the same level; changing this order or count
			/// changes what a stored slot means. Nothing here catches exceptions, so a failed
			/// lookup or cast stops the save before DataManager is called.
			/// </summary>
			public static void SaveGame(int slot)
			{
				List<String> strs = new List<String>();

				// bool.ToString gives "True" or "False", which is the text LoadGame tests for. If
				// the lookup yields null, the cBool access throws; if it yields another type, the
				// cast throws.
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 01 - Level 01")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 01 - Level 02")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 01 - Level 03")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 01 - Level 04")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 01 - Level 05")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 01 - Level 06")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 01 - Level 07")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 01 - Level 08")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 01 - Level 09")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 01 - Level 10")).cBool.ToString());
			
				// The second dungeon begins at index 10. In general, dungeon d, level l lands at
				// index (d - 1) * 10 + (l - 1), so Dungeon 03 - Level 04 is stored at index 23.
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 02 - Level 01")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 02 - Level 02")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 02 - Level 03")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 02 - Level 04")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 02 - Level 05")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 02 - Level 06")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 02 - Level 07")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 02 - Level 08")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 02 - Level 09")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 02 - Level 10")).cBool.ToString());
			
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 03 - Level 01")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 03 - Level 02")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 03 - Level 03")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 03 - Level 04")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 03 - Level 05")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 03 - Level 06")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 03 - Level 07")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 03 - Level 08")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 03 - Level 09")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 03 - Level 10")).cBool.ToString());
			
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 04 - Level 01")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 04 - Level 02")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 04 - Level 03")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 04 - Level 04")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 04 - Level 05")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 04 - Level 06")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 04 - Level 07")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 04 - Level 08")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 04 - Level 09")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 04 - Level 10")).cBool.ToString());
			
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 05 - Level 01")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 05 - Level 02")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 05 - Level 03")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 05 - Level 04")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 05 - Level 05")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 05 - Level 06")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 05 - Level 07")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 05 - Level 08")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 05 - Level 09")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 05 - Level 10")).cBool.ToString());
			
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 01")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 02")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 03")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 04")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 05")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 06")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 07")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 08")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 09")).cBool.ToString());
				strs.Add(((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 10")).cBool.ToString());
				
				// The slot is passed through unchanged, and these sixty strings are all this call
				// hands to DataManager.
				DataManager.SaveGame(slot, strs);
			}
			
			/// <summary>
			/// Returns true only when every loaded line was applied without an exception. It always
			/// reads slot 0, whatever slot SaveGame used.
			/// </summary>
			public static bool LoadGame()
			{
				bool ok = false;
				try
				{
					// Whatever DataManager returns is enumerated line by line; if this call
					// throws, the catch below turns that into a false result.
					var loaded = DataManager.LoadGame(0);
					var i = 0;
					foreach(var line in loaded)
					{
						// The comparison is exact and case-sensitive: "True" sets the flag, while
						// "False", "true" or any other text clears it.
						if(line == "True")
							((Contingent)GameManager.Data[i]).cBool = true;
						else
							((Contingent)GameManager.Data[i]).cBool = false;
						
						i++;
					}
					ok = true;
				}
				catch { ok = false; }
				// When an exception occurs, the flags set before the failing line keep their new
				// values and the rest stay as they were, so a false result can follow a partly
				// applied load.
				return ok;
			}
		}
}
