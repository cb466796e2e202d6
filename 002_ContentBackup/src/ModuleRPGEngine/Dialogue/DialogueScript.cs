/*
 * Holds one dialogue script's text, set once in the constructor and readable through Script, with
 * a public ScriptID number.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace MRPG.Dialogue {
    public class DialogueScript {
        private string script;
        public int ScriptID;

        public string Script {
            get {
                return script;
            }
        }

        public DialogueScript(string t) {
            script = t;
        }
    }
}
