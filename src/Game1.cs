/*
 * Runs the whole game as a screen state machine: Update and Draw each switch on currentState and
 * call the matching ScreenUpdate or ScreenDraw method. LoadContent builds every texture, sprite
 * and entity. The one Player instance is handed to the portal, both lasers, every robot, every
 * obstacle and every parallax layer through their constructors. During play, GameScreenUpdate runs
 * the end checks first, then hearts, portal, player, lasers, gravity, scenery and robots, in that
 * order. Other screens advance on mouse clicks over button rectangles, and entering Won or Death
 * reloads all content so the next run starts fresh.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;

namespace ClawfulFuture
{
    public class Game1 : Game
    {
        /// <summary>
        /// Back buffer size applied in Initialize; every hard-coded menu and button position below
        /// is laid out in this 960 by 540 pixel space.
        /// </summary>
        public static int screenWidth = 960;
        public static int screenHeight = 540;
        /// <summary>
        /// Flow between states: Menu goes to Controls or Credits, Controls goes to Game, Game ends
        /// in Won or Death, and Won, Death and Credits all lead back to Menu.
        /// </summary>
        public enum States { Menu, Game, Death, Won, Credits, Controls};
        public States currentState;

        private Sprite _menuBackground;
        private Sprite _startButton;
        private Sprite _creditsButton;
        private Sprite _quitButton;
        private Sprite _backButton;
        private Sprite _creditsMenu;
        private Sprite _controls;

        private Sprite _deathBackground;
        /// <summary>
        /// Shared by the Death, Won and Controls screens; each of their update methods moves it to
        /// its own spot before hit testing, since the Controls screen puts it elsewhere.
        /// </summary>
        private Sprite _nextButton;
        private Sprite _wonBackground;

        //Portal
        private Portal _portalToVictory;
        private Rectangle _portalSourceRec;

        private Texture2D _portalTexture;
        /// <summary>
        /// The portal sheet is cut into 8 columns and 3 rows of equal frames in LoadContent.
        /// </summary>
        private int portalTilingX = 8;
        private int portalTilingY = 3;

        //Parallax
        private List<Parallax> _parallax;

        //Wall 
        private Rectangle _ground =new Rectangle(0, 495, 400, 1);
        /// <summary>
        /// Stored with negative Y but subtracted in Gravity, so the cat's vertical speed grows by
        /// 9.8 per second toward larger screen Y, which is downward.
        /// </summary>
        private readonly Vector2 gravity = new Vector2(0.0f, -9.8f);

        
        //Player
        private Texture2D m_catTexture;
        private Rectangle m_sourceRect;
        private Player _cat;
        /// <summary>
        /// Start position; its Y matches groundPositionY, so a landing on the ground puts the cat
        /// back at the height it started from.
        /// </summary>
        private Vector2 m_catPos = new Vector2(200, 440);
        private Vector2 m_catSpeed = new Vector2(10f, 0.2f);
        /// <summary>
        /// Y the cat is snapped to when Gravity finds it touching _ground while falling.
        /// </summary>
        private float groundPositionY = 440;
        /// <summary>
        /// The cat sheet is cut into 3 columns and 4 rows, so one frame is a third of the width and
        /// a quarter of the height.
        /// </summary>
        private int catTilingX = 3;
        private int catTilingY = 4;

        //CatLaser
        private Attack _catLaser;
        private Attack _catLaserLeft;
        private Texture2D _catLaserTexture;
        private Texture2D _catLaserLeftTexture;
        private Rectangle _laserSourceRec;
        private int catLaserTilingX = 4;
        /// <summary>
        /// Both lasers sit 20 pixels above the cat; the right one starts 25 pixels right of the
        /// cat's X, the left one 140 pixels left of it.
        /// </summary>
        private int laserOffsetY = 20;
        private int laserOffsetX = 25;
        private int laserOffsetXLeft = 140;

        //Heart Counter
        private Texture2D _heartTexture;
        /// <summary>
        /// Three source rectangles into the same heart strip; UpdateHearts moves each one's X to
        /// choose a frame.
        /// </summary>
        private Rectangle heart1Rec;
        private Rectangle heart2Rec;
        private Rectangle heart3Rec;
        private int heartTilingX= 3;
        /// <summary>
        /// Hearts are drawn 20 pixels apart along the top-left corner, in screen space, so they do
        /// not scroll.
        /// </summary>
        private Vector2 _heart1Pos = new Vector2(20, 20);
        private Vector2 _heart2Pos = new Vector2(40, 20);
        private Vector2 _heart3Pos = new Vector2(60, 20);
        
        //Wheels
        private Texture2D _wheels1Texture;
        private Texture2D _wheels2Texture;
        private Texture2D _wheels3Texture;
        /// <summary>
        /// Texture split by wheel index: indices 0 and 1 use the first texture, 2 to 6 the second,
        /// 7 to 11 the third.
        /// </summary>
        private int wheelsTex2Index = 2;
        private int wheelsTex3Index = 7; 
        /// <summary>
        /// Filled in LoadContent in index order from the twelve positions below; wheelsPositions
        /// only exists to let a loop build them.
        /// </summary>
        private Obstacle[] wheels = new Obstacle[12];
       private Vector2[] wheelsPositions = new Vector2[12];
       private Vector2 wheels1Position = new Vector2(1100, 420);
       private Vector2 wheels2Position = new Vector2(2800, 420);
       private Vector2 wheels3Position = new Vector2(1600, 420);
       private Vector2 wheels4Position = new Vector2(2200, 420);
       private Vector2 wheels5Position = new Vector2(700, 420);
       private Vector2 wheels6Position = new Vector2(90, 440);
       private Vector2 wheels7Position = new Vector2(4200, 440);
       private Vector2 wheels8Position = new Vector2(2000, 420);
       private Vector2 wheels9Position = new Vector2(3000, 420);
       private Vector2 wheels10Position = new Vector2(105, 350);
       private Vector2 wheels11Position = new Vector2(3600, 420);
       private Vector2 wheels12Position = new Vector2(4215, 350);

       //Robots
       private Texture2D _robotTexture;
       private Rectangle _robotSourceRec;
       private Texture2D _beamTexture;
       /// <summary>
       /// Ten robots, built in LoadContent from robotPositions in the same index order as
       /// robot1Position to robot10Position.
       /// </summary>
       private Enemy[] robots = new Enemy[10];
       private Vector2[] robotPositions = new Vector2[10];
       private Vector2 robot1Position = new Vector2(1400, 440);
       private Vector2 robot2Position = new Vector2(1650, 370);
       private Vector2 robot3Position = new Vector2(1800, 440);
       private Vector2 robot4Position = new Vector2(1850, 440);
       private Vector2 robot5Position = new Vector2(2750, 440);
       private Vector2 robot6Position = new Vector2(2900, 370);
       private Vector2 robot7Position = new Vector2(3650, 370);
       private Vector2 robot8Position = new Vector2(3050, 370);
       private Vector2 robot9Position = new Vector2(3400, 440);
       private Vector2 robot10Position = new Vector2(3800, 440);
       private int robotTilingX = 2;
       /// <summary>
       /// Recomputed every game frame in GameScreenUpdate; true only when no robot reports dead ==
       /// false after its update.
       /// </summary>
       private bool allRobotsKilled;




        GraphicsDeviceManager _graphics;
        /// <summary>
        /// Static, so other classes can reach the batch through Game1; it is recreated each time
        /// LoadContent runs.
        /// </summary>
        public static SpriteBatch _spriteBatch;

        public Game1()
        {
            _graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            IsMouseVisible = true;
        }

        protected override void Initialize()
        {
            // In MonoGame, base.Initialize calls LoadContent, so all content is built before the
            // state and back buffer size below are set.
            base.Initialize();
            currentState = States.Menu;
            _graphics.PreferredBackBufferWidth = screenWidth;
            _graphics.PreferredBackBufferHeight = screenHeight;
            _graphics.ApplyChanges();

        }

        /// <summary>
        /// Runs once at startup and again from EndGame whenever a run ends, so every entity,
        /// position and flag is rebuilt from the field defaults; the old SpriteBatch is disposed
        /// first so repeated loads do not keep extra batches alive.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            _spriteBatch?.Dispose();
            _spriteBatch = new SpriteBatch(GraphicsDevice);

            //Load images

            //Player
            m_catTexture = Content.Load<Texture2D>("images/player/cat");
            _heartTexture = Content.Load<Texture2D>("images/player/heart");

            //CatLaser
            _catLaserTexture = Content.Load<Texture2D>("images/player/catLaser");
            _catLaserLeftTexture = Content.Load<Texture2D> ("images/player/catLaserLeft");

            //Obstacles
            _wheels1Texture = Content.Load<Texture2D>("images/obstacles/wheels");
            _wheels2Texture = Content.Load<Texture2D>("images/obstacles/wheels2");
            _wheels3Texture = Content.Load<Texture2D>("images/obstacles/wheels3");
            _portalTexture = Content.Load<Texture2D>("images/obstacles/portal");

            //Enemies
            _robotTexture = Content.Load<Texture2D>("images/enemy/robot");
            _beamTexture = Content.Load<Texture2D>("images/enemy/beam");

            //Buttons
            _backButton = new Sprite(Content.Load<Texture2D>("images/buttons/back"));
            _nextButton = new Sprite(Content.Load<Texture2D>("images/buttons/next"));
            // Default spot, used by the Death and Won screens; ControlsScreenUpdate moves it.
            _nextButton.Position = new Vector2(700, 470);

            //Menu Backgrounds
            _menuBackground = new Sprite(Content.Load<Texture2D>("images/menus/menuBackground"));
            _startButton = new Sprite(Content.Load<Texture2D>("images/menus/start"));
            _creditsButton = new Sprite(Content.Load<Texture2D>("images/menus/credits"));
            _quitButton = new Sprite(Content.Load<Texture2D>("images/menus/quit"));
            _creditsMenu = new Sprite(Content.Load<Texture2D>("images/menus/creditsMenu"));
            _controls = new Sprite(Content.Load<Texture2D>("images/menus/controls"));
            _deathBackground = new Sprite(Content.Load<Texture2D>("images/menus/death"));
            _wonBackground = new Sprite(Content.Load<Texture2D>("images/menus/won"));

            //Set the position of menu buttons
            _startButton.Position = new Vector2(330, 150);
            _startButton.Layer = 0.5f;
            _creditsButton.Position = new Vector2(355, 275);
            _quitButton.Position = new Vector2(380, 370);
            _backButton.Position = new Vector2(700, 440);

            
            //Calculate the source rectangle for player
            m_sourceRect = new Rectangle(0, 0, m_catTexture.Width / catTilingX, m_catTexture.Height / catTilingY);

            //Calculate the source rectangle for cat attack
            _laserSourceRec = new Rectangle(0, 0, _catLaserTexture.Width / catLaserTilingX, _catLaserTexture.Height);
            
            //Calculate the source rectangle for robots
            _robotSourceRec = new Rectangle(0, 0, _robotTexture.Width / robotTilingX , _robotTexture.Height);
            
            //Calculate the source rectangle for the player's health
            heart1Rec= new Rectangle(0, 0, _heartTexture.Width / heartTilingX, _heartTexture.Height);
            // Rectangle is a struct, so these are independent copies that start on the first frame
            // and can be moved separately.
            heart2Rec =   heart1Rec;
            heart3Rec = heart1Rec;

            //Calculates the source rectangle for portal
            _portalSourceRec = new Rectangle(0, 0, _portalTexture.Width / portalTilingX, _portalTexture.Height / portalTilingY);

            //Insatnce of player
            _cat = new Player(m_catTexture, m_sourceRect, m_catSpeed)
            {
                Position = m_catPos,
                Layer = 1.0f,

            };

            //Insatnce of portal
            _portalToVictory = new Portal(_portalTexture, _portalSourceRec, _cat)
            {
                Position = new Vector2(4000, 350),
                Layer = 1.0f,
            };

            //Instance of attack
            _catLaser = new Attack(_catLaserTexture, _laserSourceRec, _cat);
            // Both lasers share one source rectangle sized from the right-facing texture, so the
            // left texture is read in frames of that same size.
            _catLaserLeft = new Attack(_catLaserLeftTexture, _laserSourceRec, _cat);


            //Init robots killed
            allRobotsKilled = false;

            //Instance of robots
            robotPositions[0] = robot1Position;
            robotPositions[1] = robot2Position;
            robotPositions[2] = robot3Position;
            robotPositions[3] = robot4Position;
            robotPositions[4] = robot5Position;
            robotPositions[5] = robot6Position;
            robotPositions[6] = robot7Position;
            robotPositions[7] = robot8Position;
            robotPositions[8] = robot9Position;
            robotPositions[9] = robot10Position;
            // One Enemy per entry of robotPositions, all sharing the robot and beam textures, the
            // source rectangle and the player.
            for (int i = 0; i < robots.Length; i++)
            {
                robots[i] = new Enemy(_robotTexture,_beamTexture,_robotSourceRec, _cat)
                {
                    Position = robotPositions[i],
                    Layer = 1.0f
                };
            }

            //Instance of wheels
            wheelsPositions[0] = wheels1Position;
            wheelsPositions[1] = wheels2Position;
            wheelsPositions[2] = wheels3Position;
            wheelsPositions[3] = wheels4Position;
            wheelsPositions[4] = wheels5Position;
            wheelsPositions[5] = wheels6Position;
            wheelsPositions[6] = wheels7Position;
            wheelsPositions[7] = wheels8Position;
            wheelsPositions[8] = wheels9Position;
            wheelsPositions[9] = wheels10Position;
            wheelsPositions[10] = wheels11Position;
            wheelsPositions[11] = wheels12Position;
            for (int i = 0; i < wheels.Length; i++)
            {
                // Higher indices are checked first so the ranges do not overlap: i = 8 gets the
                // third texture at layer 0.91, i = 4 the second, i = 1 the first, both at 0.9.
                if (i >= wheelsTex3Index)
                {
                    wheels[i] = new Obstacle(_wheels3Texture, _cat)
                    {
                        Position = wheelsPositions[i],
                        Layer = 0.91f
                    };
                }
                else if (i >= wheelsTex2Index)
                {
                    wheels[i] = new Obstacle(_wheels2Texture, _cat)
                    {
                        Position = wheelsPositions[i],
                        Layer = 0.9f
                    };
                }
                else
                {
                    wheels[i] = new Obstacle(_wheels1Texture, _cat)
                    {
                        Position = wheelsPositions[i],
                        Layer = 0.9f
                    };
                }

            }
            
            
            
            
            //Instance of parallax list
            _parallax = new List<Parallax>()
            {
                new Parallax(Content.Load<Texture2D>("images/wall"), _cat,30f, false)
                {
                    // The third argument differs per layer, from 30 for wall and road down to 0
                    // for the moon; Layer runs from 0.1 for the sky to 0.89 for the road, keeping
                    // all scenery under the wheels (0.9 and up) and the cat (1.0).
                    Layer = 0.8f
                },
                new Parallax(Content.Load<Texture2D>("images/road"), _cat, 30f, false)
                {
                    Layer = 0.89f
                },
                new Parallax(Content.Load<Texture2D>("images/houses1"), _cat, 20f, false)
                {
                    Layer = 0.7f
                },
                new Parallax(Content.Load<Texture2D>("images/houses2"), _cat, 15f, false)
                {
                    Layer = 0.6f
                },
                new Parallax(Content.Load<Texture2D>("images/houses3"), _cat, 10f, false)
                {
                    Layer = 0.5f
                },
                new Parallax(Content.Load<Texture2D>("images/houses4"), _cat, 1f, false)
                {
                    Layer = 0.4f
                },
                new Parallax(Content.Load<Texture2D>("images/moon"), _cat,0f, false)
                {
                    Layer = 0.3f
                },
                new Parallax(Content.Load<Texture2D>("images/sky"), _cat,2f, false)
                {
                    Layer = 0.1f
                }
            };
        }

        protected override void Update(GameTime gameTime)
        {
            
            // Checked before the state switch, so Escape or the pad's Back button quits from any
            // screen.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.Escape))
                Exit();

            // Exactly one screen updates per frame; a state change made here takes effect on the
            // next frame.
            switch (currentState)
            {
                case States.Menu:
                    MenuScreenUpdate(gameTime);
                    break;
                case States.Game:
                    GameScreenUpdate(gameTime);
                    break;
                case States.Death:
                    DeathScreenUpdate(gameTime);
                    break;
                case States.Won:
                    WonScreenUpdate(gameTime);
                    break;
                case States.Credits:
                    CreditsScreenUpdate(gameTime);
                    break;
                case States.Controls:
                    ControlsScreenUpdate(gameTime);
                    break;
            }

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);

            // FrontToBack sorts sprites by layer depth before drawing, so higher Layer values end
            // on top no matter the order of the Draw calls; PointClamp keeps texels sharp when
            // scaled.
            _spriteBatch.Begin(SpriteSortMode.FrontToBack, null, SamplerState.PointClamp, null, null, null);

            switch (currentState)
            {
                case States.Menu:
                    MenuScreenDraw(gameTime);
                    break;
                case States.Game:
                    GameScreenDraw(gameTime);
                    break;
                case States.Death:
                    DeathScreenDraw(gameTime);
                    break;
                case States.Won:
                    WonScreenDraw(gameTime);
                    break;
                case States.Credits:
                    CreditsScreenDraw(gameTime);
                    break;
                case States.Controls:
                    ControlsScreenDraw(gameTime);
                    break;
            }

            _spriteBatch.End();
            base.Draw(gameTime);
        }
        /// <summary>
        /// Each button is tested on its own while the left button is held, so hit testing uses the
        /// mouse state of this frame only; Start leads to the Controls screen rather than straight
        /// into play.
        /// </summary>
        public void MenuScreenUpdate(GameTime gameTime)
        {
            MouseState mouseState = Mouse.GetState();
            Point mousePosition = new Point(mouseState.X, mouseState.Y);

            
            
            if (mouseState.LeftButton == ButtonState.Pressed)
            {
                if (_startButton.Rectangle.Contains(mousePosition))
                {
                    currentState = States.Controls;
                }
            }
            if (mouseState.LeftButton == ButtonState.Pressed)
            {
                if (_quitButton.Rectangle.Contains(mousePosition))
                {
                    // Ends the process at once instead of going through the Game's own Exit as the
                    // Escape path does.
                    Environment.Exit(0);
                }
            }
            if (mouseState.LeftButton == ButtonState.Pressed)
            {
                if (_creditsButton.Rectangle.Contains(mousePosition))
                {
                    currentState = States.Credits;
                }
            }
        }
        public void GameScreenUpdate(GameTime gameTime)
        {
            // Runs before anything moves, so it judges the portal, health and allRobotsKilled
            // values left by the previous frame.
            EndGame();
            UpdateHearts();
            _portalToVictory.Update(gameTime);
            _cat.Update(gameTime);
            UpdateLaser(gameTime);

            // Applied after the cat's own update, so this frame's movement and the gravity step
            // both land before the ground check inside Gravity.
            Gravity(gameTime);

            foreach (var i in _parallax)
            {
                i.Update(gameTime);
            }
            // Wheels update after Gravity, so an obstacle that snaps the cat onto its top
            // overrides the ground result for this frame.
            foreach (var i in wheels)
            {
                i.Update(gameTime);
            }
            
            // Assumed true, then cleared by the first robot still alive; with all ten dead it
            // stays true for EndGame on the next frame.
            allRobotsKilled = true;
            foreach (var i in robots)
            {
                i.Update(gameTime);
                if(i.dead == false)
                {
                    allRobotsKilled = false; 
                }
            }

        }
        /// <summary>
        /// Euler step in per-frame units: at 60 frames per second the elapsed time is about 0.0167
        /// s, so speed grows by about 0.163 each frame and that speed is added to Y in pixels.
        /// </summary>
        private void Gravity(GameTime gameTime)
        {
            _cat.Speed.Y -= gravity.Y * (float)gameTime.ElapsedGameTime.TotalSeconds;
            _cat.Position.Y += _cat.Speed.Y;

            // Only a falling cat (positive speed) is stopped, so a jump moving upward passes
            // through the ground rectangle without being cancelled.
            if (_cat._collisionRec.Intersects(_ground) && _cat.Speed.Y > 0f)
            {
                _cat.Speed.Y = 0f;
                _cat.Position.Y = groundPositionY;
            }
        }
        /// <summary>
        /// Keeps both lasers glued to the cat, passes their attack flags to the player and hands
        /// every robot the lasers' collision rectangles and animation frames, so robots can test
        /// hits without holding the lasers.
        /// </summary>
        private void UpdateLaser(GameTime gameTime)
        {
            _catLaser.Position.Y = _cat.Position.Y - laserOffsetY;
            _catLaser.Position.X = _cat.Position.X + laserOffsetX;

            _catLaserLeft.Position.Y = _cat.Position.Y - laserOffsetY;
            _catLaserLeft.Position.X = _cat.Position.X - laserOffsetXLeft;

            _cat.laserAttacking = _catLaser.isAttacking;
            _cat.laserLeftAttacking = _catLaserLeft.isAttacking;

            foreach (var i in robots)
            {
                i.laserCollRec = _catLaser._collisionRec;
                i.laserLeftCollRec = _catLaserLeft._collisionRec;
                i.laserAnimIndex = _catLaser.m_animationIndex;
                i.laserAnimIndexLeft = _catLaserLeft.m_animationIndex;
            }
            // Only the laser facing the cat's current run direction advances; the other keeps its
            // last state.
            if (_cat.m_animationType == Player.Animationtype.RunRight)
            {
                
                _catLaser.Update(gameTime);
            }
            if (_cat.m_animationType == Player.Animationtype.RunLeft)
            {
                _catLaserLeft.Update(gameTime);
            }
        }
        /// <summary>
        /// Both endings reload all content before switching; if the win and the death come true in
        /// the same frame, the death check runs last and Death wins.
        /// </summary>
        private void EndGame()
        {
            if( _portalToVictory.won == true && allRobotsKilled)
            {
                LoadContent();
                currentState = States.Won;
            }
            
            if (_cat.currentHealth <=0)
            {
                LoadContent();
                currentState = States.Death;
            }
        }
        /// <summary>
        /// Picks a frame per heart: a full heart shows frame 0, an empty one frame 2; with a
        /// 48-pixel-wide strip each frame is 16 wide and an empty heart reads from X = 32.
        /// </summary>
        private void UpdateHearts()
        {
            if (!_cat.heart1Full)
            {
                heart1Rec.X = 2*heart1Rec.Width;
            }
            else
            {
                heart1Rec.X = 0 * heart1Rec.Width;
            }
            if (!_cat.heart2Full)
            {
                // Uses heart1Rec.Width, which equals every heart's width since all three
                // rectangles are copies of it.
                heart2Rec.X = 2 * heart1Rec.Width;
            }
            else
            {
                heart2Rec.X = 0 * heart1Rec.Width;
            }
            if (!_cat.heart3Full)
            {
                heart3Rec.X = 2 * heart1Rec.Width;
            }
            else
            {
                heart3Rec.X = 0 * heart1Rec.Width;
            }
        }
        public void DeathScreenUpdate(GameTime gameTime)
        {
            // Reset every frame because the Controls screen moves the shared next button
            // elsewhere.
            _nextButton.Position = new Vector2(700, 470);
            MouseState mouseState = Mouse.GetState();
            Point mousePosition = new Point(mouseState.X, mouseState.Y);

            if (mouseState.LeftButton == ButtonState.Pressed)
            {
                if (_nextButton.Rectangle.Contains(mousePosition))
                {
                    currentState = States.Menu;
                }
            }
        }
        public void WonScreenUpdate(GameTime gameTime)
        {
            _nextButton.Position = new Vector2(700, 470);
            MouseState mouseState = Mouse.GetState();
            Point mousePosition = new Point(mouseState.X, mouseState.Y);

            if (mouseState.LeftButton == ButtonState.Pressed)
            {
                if (_nextButton.Rectangle.Contains(mousePosition))
                {
                    currentState = States.Menu;
                }
            }
        }
        public void CreditsScreenUpdate(GameTime gameTime)
        {
            MouseState mouseState = Mouse.GetState();
            Point mousePosition = new Point(mouseState.X, mouseState.Y);

            if (mouseState.LeftButton == ButtonState.Pressed)
            {
                if (_backButton.Rectangle.Contains(mousePosition))
                {
                    currentState = States.Menu;
                }
            }
        }
        public void ControlsScreenUpdate(GameTime gameTime)
        {
            
            // Centred lower on the Controls screen; clicking it here starts the game without
            // reloading content.
            _nextButton.Position = new Vector2(357.5f, 440);
            MouseState mouseState = Mouse.GetState();
            Point mousePosition = new Point(mouseState.X, mouseState.Y);


            if (mouseState.LeftButton == ButtonState.Pressed)
            {
                
                if (_nextButton.Rectangle.Contains(mousePosition))
                {
                    currentState = States.Game;
                }
            }
        }
        public void MenuScreenDraw(GameTime gameTime)
        {
            _menuBackground.Draw(gameTime, _spriteBatch);
            _startButton.Draw(gameTime, _spriteBatch);
            _creditsButton.Draw(gameTime, _spriteBatch);
            _quitButton.Draw(gameTime, _spriteBatch);
        }
        /// <summary>
        /// Draw order here does not decide overlap; the sort mode orders by Layer, so the parallax
        /// drawn last still sits under the cat and wheels.
        /// </summary>
        public void GameScreenDraw(GameTime gameTime)
        {
            _cat.Draw(gameTime, _spriteBatch);
            _catLaser.Draw(gameTime, _spriteBatch);
            _catLaserLeft.Draw(gameTime, _spriteBatch);
            
            foreach (var i in wheels)
            {
                i.Draw(gameTime, _spriteBatch);
            }
            foreach (var i in robots)
            {
                i.Draw(gameTime, _spriteBatch);
            }

            //Drawing of heart counter on top left corner
            _spriteBatch.Draw(_heartTexture, _heart1Pos, heart1Rec, Color.White, 0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 1.0f);
            // Hearts use layer depth 1.0, the same as the cat, and no origin offset, so their
            // position is their top-left corner.
            _spriteBatch.Draw(_heartTexture, _heart2Pos, heart2Rec, Color.White, 0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 1.0f);
            _spriteBatch.Draw(_heartTexture, _heart3Pos, heart3Rec, Color.White, 0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 1.0f);

            _portalToVictory.Draw(gameTime, _spriteBatch);
            foreach (var i in _parallax)
            {
                i.Draw(gameTime, _spriteBatch);
            }
        }
        public void DeathScreenDraw(GameTime gameTime)
        {
            _deathBackground.Draw(gameTime, _spriteBatch);
            _nextButton.Draw(gameTime, _spriteBatch);


        }
        public void WonScreenDraw(GameTime gameTime)
        {
            _wonBackground.Draw(gameTime, _spriteBatch);
            _nextButton.Draw(gameTime, _spriteBatch);

        }
        public void CreditsScreenDraw(GameTime gameTime)
        {
            _creditsMenu.Draw(gameTime, _spriteBatch);
            _backButton.Draw(gameTime, _spriteBatch);
        }
        public void ControlsScreenDraw(GameTime gameTime)
        {
            _controls.Draw(gameTime, _spriteBatch);
            _nextButton.Draw(gameTime, _spriteBatch);
        }
    }
}
