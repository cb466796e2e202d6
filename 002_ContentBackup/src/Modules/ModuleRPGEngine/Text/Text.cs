using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Text;

namespace MRPG {
    /// <summary>
    /// A MRPG child drawable object for text, containing features such as word wrapping and text printing.
    /// </summary>
    public class Text : MRPGDrawableObject {
        /// <summary>
        /// A read-only boolean denoting whether this text is printed character by character.
        /// </summary>
        public bool PrintText {
            get {
                return printText;
            }
        }

        /// <summary>
        /// A read-only boolean that returns a boolean denoting whether this text has finished printing or not.
        /// </summary>
        public bool FinishedPrinting {
            get {
                return finishedPrinting;
            }
        }

        SpriteFont font;
        TextAlignment alignment;

        bool printText; // should text be printing
        int printCount; // count at which to print next character
        int printCurrentCount; // count down at which to print next character
        int currentCharacter; // current character being printed
        int startingCharacter; // begin printing text at this character

        bool wrapText; // should the text be wrapped
        float lineWidth; // wrap width
        float spaceWidth; // space width used for wrapping

        bool finishedPrinting; // text is done printing?

        string fullText; // total, full text to write, can include wraps
        string currentText; // current text to draw, may not be full

        /// <summary>
        /// Make this text stop printing and set it to the end.
        /// </summary>
        public void FinishPrinting() {
            // Only sets the flag. The next Process call then shows the full text.
            finishedPrinting = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Text"/> class.
        /// </summary>
        /// <param name="s">The Scene for the text to belong to.</param>
        /// <param name="f">The filepath to the font to use.</param>
        /// <param name="align">The alignment for the text.</param>
        /// <param name="pos">The position the text should be at.</param>
        /// <param name="pText">Should this text be printed?</param>
        /// <param name="pTextSpeed">Should the text print slowly?</param>
        /// <param name="wText">Should the text be wrapped?</param>
        /// <param name="lWidth">The width to wrap the text at.</param>
        public Text(Scene s, string f, TextAlignment align, Vector2 pos, bool pText, int pTextSpeed, bool wText, float lWidth, string textToWrite) {
            Owner = s;
            font = Owner.LoadSpriteFont(f);
            alignment = align;
            position = pos;
            rotation = 0f;
            scale = Vector2.One;
            color = Color.White;
            visibility = 1f;
            visible = true;

            printText = pText;
            currentCharacter = 0;
            startingCharacter = 0;
            // Number of Process calls between characters. A value of 0 or 1 prints one character
            // per call.
            printCount = pTextSpeed;
            printCurrentCount = pTextSpeed;

            wrapText = wText;
            lineWidth = lWidth;
            // Measured once, so the font must not change afterwards.
            spaceWidth = font.MeasureString(" ").X;

            fullText = textToWrite;
            currentText = "";

            // Wrapping rewrites fullText with inserted newlines and trailing spaces, and those
            // count as characters when printing.
            if (wrapText) {
                WrapText();
            }

            InitializeDraw();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Text"/> class with not many parameters.
        /// </summary>
        /// <param name="s">The Scene for the text to belong to.</param>
        /// <param name="f">The filepath to the font to use.</param>
        /// <param name="align">The alignment for the text.</param>
        /// <param name="textToWrite">The text to write.</param>
        public Text(Scene s, string f, TextAlignment align, string textToWrite)
            : this(s, f, align, Vector2.Zero, false, 0, false, 0f, textToWrite) {}

        /// <summary>
        /// Initializes a new instance of the <see cref="Text"/> class with not many parameters.
        /// </summary>
        /// <param name="s">The Scene for the text to belong to.</param>
        /// <param name="f">The filepath to the font to use.</param>
        /// <param name="textToWrite">The text to write.</param>
        public Text(Scene s, string f, string textToWrite)
            : this (s, f, TextAlignment.LeftTop, Vector2.Zero, false, 0, false, 0f, textToWrite) {}

        /// <summary>
        /// Create new text for this Text object.
        /// </summary>
        /// <param name="textToWrite">The text to replace the old text with.</param>
        public void NewText(string textToWrite) {
            fullText = textToWrite;
            currentText = "";

            if (wrapText) {
                WrapText();
            }

            SetStartingCharacter(0);
            currentCharacter = 0;

            // Without printing, the flag is left alone and Process shows the full text anyway.
            if (printText) {
                finishedPrinting = false;
                printCurrentCount = printCount;
            }
        }

        /// <summary>
        /// Create new text for this Text object.
        /// </summary>
        /// <param name="textToWrite">The text to replace the old text with.</param>
        /// <param name="startingCharacter">The starting character for text to print.</param>
        public void NewText(string textToWrite, int startingCharacter) {
            fullText = textToWrite;
            currentText = "";

            if (wrapText) {
                WrapText();
            }

            SetStartingCharacter(startingCharacter);
            currentCharacter = 0;

            // Unlike the one-argument overload, this resets printing state even when printText is
            // off.
            finishedPrinting = false;
            printCurrentCount = printCount;
        }

        /// <summary>
        /// Modifies the full text for this Text object, wrapping it.
        /// </summary>
        public void WrapText() {
            if (wrapText) {
                // Splits on single spaces only. Every word gets a trailing space, so wrapped text
                // ends with one.
                string[] splitText = fullText.Split(' ');
                StringBuilder sb = new StringBuilder();

                float width = 0f;
                Vector2 size;

                foreach (string s in splitText) {
                    size = font.MeasureString(s);

                    // The candidate word is tested without its trailing space. With lineWidth 100,
                    // three 40-wide words and a 10-wide space, the widths go 50, then 100, then
                    // the third word starts a new line at 50.
                    if (width + size.X <= lineWidth) {
                        sb.Append(s + " ");
                        width += size.X + spaceWidth;
                    }
                    else {
                        // A word wider than lineWidth still goes on a line by itself. If it is the
                        // first word, the text begins with a newline.
                        sb.Append("\n" + s + " ");
                        width = size.X + spaceWidth;
                    }
                }

                fullText = sb.ToString();
            }
        }

        /// <summary>
        /// Sets the starting character for this text object.
        /// </summary>
        /// <param name="num">The starting character number.</param>
        public void SetStartingCharacter(int num) {
            startingCharacter = num;
        }

        /// <summary>
        /// The process function to iterate this text object.
        /// </summary>
        public override void Process() {
            if (printText && !finishedPrinting) {
                // With printCount 3 the counter goes 2, 1, 0, so a character appears every third
                // call.
                if (printCurrentCount >= 0) {
                    --printCurrentCount;
                }
                if (printCurrentCount <= 0) {
                    printCurrentCount = printCount;

                    // Characters before startingCharacter appear all at once, plus one more.
                    if (currentCharacter <= startingCharacter) {
                        currentCharacter = startingCharacter;
                    }

                    ++currentCharacter;
                    
                    currentText = "";
                    currentText += fullText;
                    // Min keeps Substring within range once the count passes the end.
                    currentText = currentText.Substring(0, System.Math.Min(currentCharacter, currentText.Length));

                    // Stops one character short. The else branch then shows the whole text on the
                    // next call.
                    if (currentCharacter >= fullText.Length - 1) {
                        finishedPrinting = true;
                    }
                }
            }
            else {
                // A null text is shown as empty.
                currentText = fullText ?? "";
            }
        }

        /// <summary>
        /// Draws this object to the spriteBatch argument.
        /// </summary>
        /// <param name="spriteBatch">The SpriteBatch to draw to.</param>
        public override void Draw(SpriteBatch spriteBatch) {
            if (visible) {
                if (alignment == TextAlignment.LeftTop) {
                    spriteBatch.DrawString(font, currentText, position, color, rotation, Vector2.Zero, 1f, SpriteEffects.None, 0f);
                }
            }
        }

        /// <summary>
        /// For prerendering any images/data, etc. Mostly used for gauges.
        /// </summary>
        public override void PreRender() {
        }
    }
}
