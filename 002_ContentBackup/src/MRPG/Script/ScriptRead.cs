/*
 * Runs a minimal command script. The text is split on semicolons into statements of the form
 * type:property, and only the Debug type does anything, writing its property to the console.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MRPG.Script
{
    public static class ScriptRead
    {
        public static void ReadScript(string Code)
        {
            string[] text0 = Code.Split(';');
            string type;
            string property;

            foreach (string s in text0)
            {
                // Empty statements and statements without a colon are skipped.
                if (s != null && s != "" && s.IndexOf(':') >= 0)
                {
                    type = s.Split(':')[0];
                    // Only the text between the first and second colon is kept, so Debug:a:b
                    // prints a.
                    property = s.Split(':')[1];

                    switch (type)
                    {
                        // Unknown types fall through and are ignored.
                        case "Debug": Console.WriteLine(property); break;
                    }
                }
            }
        }
    }
}
