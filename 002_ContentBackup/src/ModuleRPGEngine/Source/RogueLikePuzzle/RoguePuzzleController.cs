/*
 * Runs one turn-based puzzle room. Each frame it reads one keyboard or gamepad direction from the
 * player, then steps through numbered phases chosen by currentProcess. Those phases reset each
 * avatar's intended tile, check the player's step and any block it pushes, and settle monster
 * steps. State is shared through the occupants list, the map tiles and each avatar's
 * MapPositionPotential, which the phases write and later read. SetPlayerAvatar, SetOccupants and
 * SetMap must be called before a turn starts, because the phases use those references directly.
 */
using Microsoft.Xna.Framework.Input;
using MRPG.Input;
using System.Collections.Generic;
using System.Linq;
namespace MRPG.RoguePuzzle
{
  public partial class RoguePuzzleController : MRPGObject
  {
    private RoguePuzzleAvatar playerAvatar;
    /// <summary>
    /// When this equals 1, Process waits for the player's animation to reach its last frame and
    /// then queues the death scene.
    /// </summary>
    private int playerDeathProcess;
    private List<RoguePuzzleAvatar> occupants;
    private RoguePuzzleMap map;
    public List<RoguePuzzleMovingFloor> MovingFloor;
    public List<RoguePuzzleMovingFloorGenerator> MovingFloorGenerator;
    private RoguePuzzleInput input;
    /// <summary>
    /// Phase index read by the switch in Process. 0 starts a turn, Process0 moves it to 1 only when
    /// the player's step and any pushed block are valid, and 100 runs ProcessDeath.
    /// </summary>
    private int currentProcess;
    private bool movementsValid;
    /// <summary>
    /// Set false as soon as a direction is read, so no further key or button is read until it is
    /// set true again.
    /// </summary>
    private bool inputAllowed;
    /// <summary>
    /// Comparer used by ResetInitial to order occupants before each turn is worked out.
    /// </summary>
    private SortRoguePuzzleAvatarMovePriority sortNormal;
    private SortRoguePuzzleAvatarMovePriorityReverse sortReverse;
    /// <summary>
    /// Set when the player's step lands on a block or flame pillar, and cleared again in
    /// ResetInitial.
    /// </summary>
    private bool playerAvatarIsPushing;
    private int game;
    private int dungeon;
    private int level;
    public AnimatedImage helpDisplay;
    private bool allowPlayerInteraction;
    private List<string> MovementSolveCode;
    public List<RoguePuzzleAvatar> Occupants { get { return this.occupants; } }
    public bool AllowPlayerInteraction { set { this.allowPlayerInteraction = value; } }
    public int Dungeon { get { return this.dungeon; } }
    public int Level { get { return this.level; } }
    /// <summary>
    /// Replaced from GameProperties.GameSpeed at the start of each turn; 2.0 only holds until the
    /// first turn.
    /// </summary>
    private float speedMultiply;
    public RoguePuzzleController(Scene s)
      : base()
    {
      this.sortNormal = new SortRoguePuzzleAvatarMovePriority();
      this.sortReverse = new SortRoguePuzzleAvatarMovePriorityReverse();
      this.inputAllowed = true;
      this.allowPlayerInteraction = true;
      this.speedMultiply = 2.0f;
      this.MovementSolveCode = new List<string>();
      this.Owner = s;
      this.name = "RoguePuzzleController";
      this.currentProcess = 0;
      this.playerAvatarIsPushing = false;
      // Called last, after the comparers, flags and Owner are set.
      Initialize();
    }
    public void SetPlayerAvatar(RoguePuzzleAvatar playAv)
    {
      this.playerAvatar = playAv;
    }
    public void SetOccupants(List<RoguePuzzleAvatar> avatars)
    {
      this.occupants = avatars;
    }
    public void SetMap(RoguePuzzleMap m)
    {
      this.map = m;
    }
    public void SetGameDungeonLevel(int g, int d, int l)
    {
      this.game = g;
      this.dungeon = d;
      this.level = l;
    }
    public override void Process()
    {
      bool correctSceneFocus = false;
      // Keys are read only when a scene with the same name as Owner is active for the player.
      foreach (Scene s in PlayerManager.PlayerAlpha.ActiveScenes)
      {
        if (s.Name == this.Owner.Name)
        {
          correctSceneFocus = true;
        }
      }
      if (this.helpDisplay != null)
      {
        if (GameProperties.GameHelp)
        {
          this.helpDisplay.Visible = true;
        }
        else
        {
          this.helpDisplay.Visible = false;
        }
      }
      if (this.allowPlayerInteraction && this.inputAllowed)
      {
        if (correctSceneFocus)
        {
          // Each check below is separate, so if several are pressed in one frame the last match
          // wins; Up and Right together give Right.
          if (InputManager.KeyPressed(Keys.Space) || InputManager.KeyPressed(Keys.NumPad5))
          {
            // stay still
            this.inputAllowed = false;
            this.input = RoguePuzzleInput.Stationary;
          }
          if (InputManager.KeyPressed(Keys.Up) || InputManager.KeyPressed(Keys.NumPad8))
          {
            // move up
            this.inputAllowed = false;
            this.input = RoguePuzzleInput.Up;
          }
          if (InputManager.KeyPressed(Keys.Down) || InputManager.KeyPressed(Keys.NumPad2))
          {
            // move down
            this.inputAllowed = false;
            this.input = RoguePuzzleInput.Down;
          }
          if (InputManager.KeyPressed(Keys.Left) || InputManager.KeyPressed(Keys.NumPad4))
          {
            // move left
            this.inputAllowed = false;
            this.input = RoguePuzzleInput.Left;
          }
          if (InputManager.KeyPressed(Keys.Right) || InputManager.KeyPressed(Keys.NumPad6))
          {
            // move right
            this.inputAllowed = false;
            this.input = RoguePuzzleInput.Right;
          }
          if (InputManager.ButtonPressed(Buttons.A, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.B, PlayerManager.AlphaPlayer))
          {
            // stay still
            this.inputAllowed = false;
            this.input = RoguePuzzleInput.Stationary;
          }
          if (InputManager.ButtonPressed(Buttons.DPadUp, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftThumbstickUp, PlayerManager.AlphaPlayer))
          {
            // move up
            this.inputAllowed = false;
            this.input = RoguePuzzleInput.Up;
          }
          if (InputManager.ButtonPressed(Buttons.DPadDown, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftThumbstickDown, PlayerManager.AlphaPlayer))
          {
            // move down
            this.inputAllowed = false;
            this.input = RoguePuzzleInput.Down;
          }
          if (InputManager.ButtonPressed(Buttons.DPadLeft, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftThumbstickLeft, PlayerManager.AlphaPlayer))
          {
            // move left
            this.inputAllowed = false;
            this.input = RoguePuzzleInput.Left;
          }
          if (InputManager.ButtonPressed(Buttons.DPadRight, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftThumbstickRight, PlayerManager.AlphaPlayer))
          {
            // move right
            this.inputAllowed = false;
            this.input = RoguePuzzleInput.Right;
          }
          // Start deactivates this scene and queues the pause menu scene, leaving input and the
          // phase unchanged.
          if (InputManager.ButtonPressed(Buttons.Start, PlayerManager.AlphaPlayer))
          {
            PlayerManager.PlayerAlpha.ChangeSceneActivity(PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault(n => n.Name == this.Owner.Name), false);
            GameManager.ScenesToLoad.Add(new SceneToLoad("EnigmaDungeonsPauseMenu"));
          }
        }
      }
      // Only one phase runs per call, so a turn spreads over several frames while input holds a
      // direction.
      if (input != RoguePuzzleInput.Nothing)
      {
        //    0: reset
        //    1: Check player movement's viability
        //    2: Monster adjust BACKWARD movement
        //    3: Monster adjust FORWARD movement
        //    4: Block validation
        //    5: Movement assessment
        //    6: end
        switch (this.currentProcess)
        {
          case 0:
            Process0();
            break;
          case 1:
            Process1();
            break;
          case 2:
            Process2();
            break;
          case 3:
            Process3();
            break;
          case 4:
            Process4();
            break;
          case 5:
            Process5();
            break;
          case 6:
            ProcessLast();
            break;
          case 100:
            ProcessDeath();
            break;
          default:
            // Any other value steps down by one each frame. For example 8 becomes 7, then 6, and
            // on the next frame ProcessLast runs.
            this.currentProcess--;
            break;
        }
      }
      // Checked every frame, whether or not input holds a direction.
      if (this.playerDeathProcess == 1)
      {
        if (this.playerAvatar.Animation.IsLastFrame())
        {
          PlayerManager.PlayerAlpha.ChangeSceneActivity(PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault(n => n.Name == this.Owner.Name), false);
          GameManager.ScenesToLoad.Add(new SceneToLoad("EnigmaDungeonsDeath"));
        }
      }
    }
    private void Process0()
    {
      // Speeds 1 to 8 map to the same multiplier, 9 gives 12, 10 gives 64, and any other value
      // gives 4. For example GameSpeed 9 sets speedMultiply to 12.0.
      switch (GameProperties.GameSpeed)
      {
        case 1:
          this.speedMultiply = 1.0f;
          break;
        case 2:
          this.speedMultiply = 2.0f;
          break;
        case 3:
          this.speedMultiply = 3.0f;
          break;
        case 4:
          this.speedMultiply = 4.0f;
          break;
        case 5:
          this.speedMultiply = 5.0f;
          break;
        case 6:
          this.speedMultiply = 6.0f;
          break;
        case 7:
          this.speedMultiply = 7.0f;
          break;
        case 8:
          this.speedMultiply = 8.0f;
          break;
        case 9:
          this.speedMultiply = 12.0f;
          break;
        case 10:
          this.speedMultiply = 64.0f;
          break;
        default:
          this.speedMultiply = 4.0f;
          break;
      }
      // Clears last turn's intended positions first, so the checks below start from where
      // everything stands now.
      ResetInitial();
      if (CheckPlayerInputViability())
      {
        // set the intended movements of all Monsters that
        // do not require the consideration of a Blocks movement
        MonsterSetInitialPotentialPosition();
        // check if those monsters movements are viable, if not
        // correct them
        int safeCounter = 0;
        this.movementsValid = false;
        // Up to five passes, each checking the monster steps and correcting them if they clash.
        while (this.movementsValid == false && safeCounter < 5)
        {
          this.movementsValid = ReassessMonsterPotentialMovement();
          if (this.movementsValid == false)
          {
            CorrectMonsterPotentialMovement();
          }
          safeCounter++;
        }
        // After five passes the steps are treated as valid, and the turn goes on with the last
        // correction.
        if (safeCounter >= 5)
        {
          this.movementsValid = true;
        }
        if (this.movementsValid)
        {
          // Blocks are checked only after monster steps have settled, since a block's target tile
          // may hold a monster.
          if (ReassessBlockPotentialMovement())
          {
            currentProcess++;
            // gotonextprocess
          }
          else
          {
            InvalidMovement();
          }
        }
        else
        {
          InvalidMovement();
        }
      }
      else
      {
        InvalidMovement();
      }
    }
    private void ResetInitial()
    {
      // sort and find occupants that can be directly acted on by the player or
      // have their movements defined by the players movement
      this.occupants.Sort(this.sortNormal);
      // reset player intended movements
      this.playerAvatar.MapPositionPotential = new IVector2(this.playerAvatar.MapPosition);
      this.playerAvatar.Direction = RoguePuzzleDirection.Stationary;
      this.playerAvatar.SlidingOnIce = false;
      // reset occupants intended movement
      foreach (RoguePuzzleAvatar o in this.occupants)
      {
        // Blocks and flame pillars lose their direction, so they move only if pushed again;
        // monsters keep the Direction they already had.
        if (o.Type == RoguePuzzleAvatarType.Block || o.Type == RoguePuzzleAvatarType.FlamePillar)
        {
          o.Direction = RoguePuzzleDirection.Stationary;
        }
        o.MapPositionPotential = new IVector2(o.MapPosition);
        o.StayThisTurn = false;
        o.SlidingOnIce = false;
      }
      // let the player act on their preliminary movement array as well as all
      // the blocks that they affect
      switch (input)
      {
        case RoguePuzzleInput.Stationary:
          this.playerAvatar.Direction = RoguePuzzleDirection.Stationary;
          break;
        case RoguePuzzleInput.Up:
          this.playerAvatar.Direction = RoguePuzzleDirection.Up;
          // Y grows downward, so up is Y minus 1; from (3,5) the intended tile is (3,4).
          this.playerAvatar.MapPositionPotential = new IVector2(this.playerAvatar.MapPosition.X, (this.playerAvatar.MapPosition.Y - 1));
          break;
        case RoguePuzzleInput.Down:
          this.playerAvatar.Direction = RoguePuzzleDirection.Down;
          this.playerAvatar.MapPositionPotential = new IVector2(this.playerAvatar.MapPosition.X, (this.playerAvatar.MapPosition.Y + 1));
          break;
        case RoguePuzzleInput.Left:
          this.playerAvatar.Direction = RoguePuzzleDirection.Left;
          this.playerAvatar.MapPositionPotential = new IVector2((this.playerAvatar.MapPosition.X - 1), this.playerAvatar.MapPosition.Y);
          break;
        case RoguePuzzleInput.Right:
          this.playerAvatar.Direction = RoguePuzzleDirection.Right;
          this.playerAvatar.MapPositionPotential = new IVector2((this.playerAvatar.MapPosition.X + 1), this.playerAvatar.MapPosition.Y);
          break;
      }
      // reset map's button press
      this.playerAvatarIsPushing = false;
      // Clears ButtonChange on every tile, going through all X columns and all Y rows of the map.
      for (int i = 0; i <= map.TileCount.X - 1; i++)
      {
        for (int p = 0; p <= map.TileCount.Y - 1; p++)
        {
          map.Tile[i, p].ButtonChange = false;
        }
      }
    }
    private bool CheckPlayerInputViability()
    {
      // determine whether or not the player's input is plausible
      bool viableMovement = true;
      // The player's intended tile must be Floor. On Stationary that tile is the player's own
      // position.
      if (this.map.Tile[this.playerAvatar.MapPositionPotential.X, this.playerAvatar.MapPositionPotential.Y].Floor)
      {
        switch (this.input)
        {
          case RoguePuzzleInput.Stationary:
            this.playerAvatar.Direction = RoguePuzzleDirection.Stationary;
            break;
          case RoguePuzzleInput.Up:
            this.playerAvatar.Direction = RoguePuzzleDirection.Up;
            break;
          case RoguePuzzleInput.Down:
            this.playerAvatar.Direction = RoguePuzzleDirection.Down;
            break;
          case RoguePuzzleInput.Left:
            this.playerAvatar.Direction = RoguePuzzleDirection.Left;
            break;
          case RoguePuzzleInput.Right:
            this.playerAvatar.Direction = RoguePuzzleDirection.Right;
            break;
        }
        // compare player avatar to occupants
        bool blockViability = true;
        foreach (RoguePuzzleAvatar o in this.occupants)
        {
          // A block or flame pillar standing on the player's intended tile is moved one tile the
          // same way and takes the player's direction. Its new tile must be Floor, or the whole
          // move fails. For example, pushing right into a block at (4,2) sends it toward (5,2).
          if (o.Type == RoguePuzzleAvatarType.Block || o.Type == RoguePuzzleAvatarType.FlamePillar)
          {
            if (o.MapPosition == this.playerAvatar.MapPositionPotential)
            {
              o.MapPositionPotential = new IVector2(o.MapPosition);
              switch (this.input)
              {
                case RoguePuzzleInput.Up:
                  o.MapPositionPotential = new IVector2(o.MapPositionPotential.X, (o.MapPositionPotential.Y - 1));
                  break;
                case RoguePuzzleInput.Down:
                  o.MapPositionPotential = new IVector2(o.MapPositionPotential.X, (o.MapPositionPotential.Y + 1));
                  break;
                case RoguePuzzleInput.Left:
                  o.MapPositionPotential = new IVector2((o.MapPositionPotential.X - 1), o.MapPositionPotential.Y);
                  break;
                case RoguePuzzleInput.Right:
                  o.MapPositionPotential = new IVector2((o.MapPositionPotential.X + 1), o.MapPositionPotential.Y);
                  break;
              }
              o.Direction = this.playerAvatar.Direction;
              blockViability = this.map.Tile[o.MapPositionPotential.X, o.MapPositionPotential.Y].Floor;
              // Marks the turn as a push so the following phases can tell it apart from a plain
              // step.
              this.playerAvatarIsPushing = true;
            }
          }
        }
        if (!blockViability)
        {
          viableMovement = false;
        }
      }
      else
      {
        viableMovement = false;
      }
      return viableMovement;
    }
    private void MonsterSetInitialPotentialPosition()
    {
      // monsters caught in a vine stay where they are; the others take their
      // own step, which the tile rules correct
      foreach (RoguePuzzleAvatar o in this.occupants)
      {
        // Dead monsters and monsters on a tile marked VineTripped keep the potential set in
        // ResetInitial, which is their current tile.
        if (o.Alive && !this.map.Tile[o.MapPosition.X, o.MapPosition.Y].VineTripped)
        {
          if (o.Type == RoguePuzzleAvatarType.MonsterUD || o.Type == RoguePuzzleAvatarType.MonsterLR)
          {
            // Monsters that move up and down or left and right get their step from
            // CorrectSpecificMonsterPotentialMovement, one avatar at a time.
            CorrectSpecificMonsterPotentialMovement(o);
          }
          else if (o.Type == RoguePuzzleAvatarType.Bolt)
          {
            // bolts fly left one tile a turn
            o.MapPositionPotential = new IVector2((o.MapPosition.X - 1), o.MapPosition.Y);
          }
        }
      }
    }
  }
}
