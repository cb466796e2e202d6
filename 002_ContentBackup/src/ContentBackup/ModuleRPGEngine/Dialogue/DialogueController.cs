/*
 * Runs a dialogue as a sequence of sections, each made of a script plus a list of entry actions
 * and a list of exit actions, all at the same index. While Active, Process polls the A button of
 * every player in AllowedInput once per frame. While the current window is still printing, a press
 * can finish the text early. Once printing is done, the controller waits safetyTime frames before
 * showing the continue button. A press then runs the current section's exit actions and, if the
 * dialogue is still active, its entry actions. DeleteDialogue tears everything down by nulling the
 * per-section lists and queuing avatars, windows and the controller itself on the owner's
 * objectsToRemove.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MRPG.Dialogue
{
    public class DialogueController : MRPGObject
    {
        #region DataMembers
        public bool Active;
        public List<Player> AllowedInput;
        /// <summary>
        /// This one index is shared by DialogueScripts, DialogueActionsEnter and
        /// DialogueActionsExit. Because Process indexes the two action lists with it and the setter
        /// only bounds it by DialogueScripts.Count, both action lists must be at least as long as
        /// DialogueScripts.
        /// </summary>
        int currentDialogueSection;
        public List<DialogueScript> DialogueScripts;
        public List<List<DialogueAction>> DialogueActionsEnter;
        public List<List<DialogueAction>> DialogueActionsExit;
        public List<DialogueAvatar> DialogueAvatars;
        public int DefaultAvatarLayer;
        public List<DialogueSceneObject> DialogueScenery;

        public List<DialogueWindow> DialogueWindows;
        /// <summary>
        /// Process reads DialogueWindows[currentWindow] whenever Active and printText are both
        /// true. In that case at least one window must exist before Active is set. With printText
        /// false, the check short-circuits and the window is not touched.
        /// </summary>
        int currentWindow;
        bool showContinueButton;

        bool printText;
        int printSpeed;
        int printAmount;
        bool allowQuickPrint;
        bool finishedPrinting;

        /// <summary>
        /// safetyTime is the number of frames after printing before a press is accepted.
        /// safetyCount counts up toward it and is reset to 0 on each accepted press. With the
        /// default 20, frames 1 to 20 only count, and the continue button appears on frame 21.
        /// </summary>
        int safetyTime;
        int safetyCount;

        bool allowQuickEnd;
        #endregion

        #region Properties
        public int CurrentDialogueSection
        {
            get
            {
                return currentDialogueSection;
            }
            set
            {
                // Out-of-range values are ignored without error, so setting 5 on a three-section
                // dialogue keeps the old section.
                if (value >= 0 && value < DialogueScripts.Count)
                {
                    currentDialogueSection = value;
                }
            }
        }
        public int CurrentWindow
        {
            get
            {
                return currentWindow;
            }
            set
            {
                // The extra value == 0 test lets 0 through even while DialogueWindows is empty,
                // which is the state the constructor leaves. Any other out-of-range value is
                // ignored.
                if ((value >= 0 && value < DialogueWindows.Count) || value == 0)
                {
                    currentWindow = value;
                }
            }
        }
        public bool ShowContinueButton
        {
            get
            {
                return showContinueButton;
            }
        }
        #endregion

        /// <summary>
        /// The script and action lists are stored by reference, so later changes the caller makes
        /// to those lists are seen here.
        /// </summary>
        public DialogueController(Scene s, List<DialogueScript> dS, List<List<DialogueAction>> dAA, List<List<DialogueAction>> dAZ, bool pText, int pSpeed, bool quickPrint, int sTime, bool quickEnd)
        {
            Owner = s;
            Active = false;

            currentDialogueSection = 0;
            AllowedInput = new List<Player>();
            DialogueScripts = dS;
            DialogueActionsEnter = dAA;
            DialogueActionsExit = dAZ;
            DialogueAvatars = new List<DialogueAvatar>();

            printText = pText;
            printSpeed = pSpeed;
            allowQuickPrint = quickPrint;
            finishedPrinting = false;

            safetyTime = sTime;
            safetyCount = 0;
            DialogueWindows = new List<DialogueWindow>();
            currentWindow = 0;
            showContinueButton = false;

            DialogueScenery = new List<DialogueSceneObject>();

            allowQuickEnd = quickEnd;

            Initialize();
        }
        /// <summary>
        /// Starts with empty lists, typewriter printing on at speed 1, quick print allowed, a
        /// 20-frame safety delay and quick end off.
        /// </summary>
        public DialogueController(Scene s)
            : this(s, new List<DialogueScript>(), new List<List<DialogueAction>>(), new List<List<DialogueAction>>(), true, 1, true, 20, false)
        {

        }

        /// <summary>
        /// Appends one empty entry list and one empty exit list per script. It only lines the
        /// indices up if both action lists are empty when it runs; otherwise the new lists land
        /// after the existing ones.
        /// </summary>
        public void CreateBlankActionSets()
        {
            for (int t = 0; t < DialogueScripts.Count; t++)
            {
                DialogueActionsEnter.Add(new List<DialogueAction>());
                DialogueActionsExit.Add(new List<DialogueAction>());
            }
        }
        /// <summary>
        /// Nulls each script and action list in place rather than removing them, so every Count
        /// stays the same. Both action lists must be at least as long as DialogueScripts, or the
        /// loop throws. Non-null avatars are hidden and queued for removal before the windows, and
        /// the controller itself is queued last.
        /// </summary>
        public void DeleteDialogue()
        {
            for (int t = 0; t < DialogueScripts.Count; t++)
            {
                DialogueScripts[t] = null;
                DialogueActionsEnter[t] = null;
                DialogueActionsExit[t] = null;
            }
            for (int t = 0; t < DialogueAvatars.Count; t++)
            {
                if (DialogueAvatars[t] != null)
                {
                    DialogueAvatars[t].Visible = false;
                    Owner.objectsToRemove.Add(DialogueAvatars[t]);
                }
            }
            for (int t = 0; t < DialogueWindows.Count; t++)
            {
                // The text and the window are handled in separate try blocks. If a window's text
                // is already null, the text block throws after queuing null, and the second block
                // still hides and queues the window. Exceptions in either block are discarded.
                try
                {
                    Owner.objectsToRemove.Add(DialogueWindows[t].text);
                    DialogueWindows[t].text.Visible = false;
                    DialogueWindows[t].text = null;
                }
                catch
                {
                }
                try
                {
                    Owner.objectsToRemove.Add(DialogueWindows[t]);
                    DialogueWindows[t].Visible = false;
                    DialogueWindows[t] = null;
                }
                catch
                {
                }
            }

            Owner.objectsToRemove.Add(this);
        }

        public override void Process()
        {
            if (Active)
            {
                // clicked becomes true if any allowed player pressed A this frame. With
                // AllowedInput empty, no press is ever seen and the dialogue cannot advance by
                // input.
                bool clicked = false;
                foreach (Player p in AllowedInput)
                {
                    if (MRPG.Input.InputManager.ButtonPressed(Buttons.A, p.XboxPlayer))
                    {
                        clicked = true;
                    }
                }

                // While the window is still typing and quick print is allowed, the button shows
                // and a press completes the text. Without quick print, presses are ignored here.
                // The safety counter does not move in this branch; it only starts once printing is
                // finished or printText is false.
                if (printText && !DialogueWindows[currentWindow].FinishedPrinting)
                {
                    if (allowQuickPrint)
                    {
                        showContinueButton = true;
                        if (clicked)
                        {
                            DialogueWindows[currentWindow].FinishPrinting();
                        }
                    }
                    else
                    {
                        showContinueButton = false;
                    }
                }
                else
                {
                    if (safetyCount < safetyTime)
                    {
                        safetyCount++;
                        showContinueButton = false;
                    }
                    else
                    {
                        showContinueButton = true;
                        if (clicked)
                        {
                            showContinueButton = false;
                            safetyCount = 0;
                            // Exit actions run first. An exit action may clear Active, which is
                            // why the entry actions are guarded. CurrentDialogueSection is read
                            // again for the entry list, so if an exit action changes the section,
                            // the entry actions of the new section run.
                            foreach (DialogueAction a in DialogueActionsExit[CurrentDialogueSection])
                            {
                                a.Act();
                            }
                            if (Active)
                            {
                                foreach (DialogueAction a in DialogueActionsEnter[CurrentDialogueSection])
                                {
                                    a.Act();
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
