 
/*
 * Declares SplashScreen, an internal class whose only member is an empty constructor, so it holds
 * no state or behaviour.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MRPG.Input;

namespace MRPG.GUI
{
    internal class SplashScreen
    {
        public SplashScreen()
            
        {
        }
    } // end SplashScreen
} // end MRPG.GUI
