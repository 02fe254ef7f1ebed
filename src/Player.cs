/*
 * A keyboard-driven character that plays a sprite-sheet walk cycle, takes damage and tracks three
 * hearts. Update syncs the collision rectangle to Position, then reads D, A and Space through
 * MovePlayer, applies pending damage, and sets Speed.X from the keys and the collision flags.
 * Speed.X is never added to Position here; Sprite.ApplySpeed reads it to move other sprites the
 * opposite way. Draw advances the animation before drawing, so the frame choice depends on the
 * idle and facing state that Update left behind.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ClawfulFuture
{
    public class Player : Sprite
    {
        /// <summary>
        /// The order matters because the value cast to int is the sheet row: RunDown is row 0,
        /// RunLeft 1, RunRight 2 and RunUp 3.
        /// </summary>
        public enum Animationtype { RunDown, RunLeft, RunRight, RunUp }
        public Vector2 Speed;

        /// <summary>
        /// Source rectangle in the sheet; its width and height are one frame, and its X and Y are
        /// rewritten on every draw.
        /// </summary>
        public Rectangle _rectangle;
        /// <summary>
        /// Same size as one frame; Update copies Position into its X and Y.
        /// </summary>
        public Rectangle _collisionRec;
        public Animationtype m_animationType;
        public float m_animationIndex;
        public bool hasXRightCollision;
        public bool hasXLeftCollision;
        public bool damaged;
        public bool laserAttacking;
        public bool laserLeftAttacking;

        /// <summary>
        /// Frames per second, scaled by elapsed time in DoAnimation.
        /// </summary>
        private float m_animationSpeed = 5;
        private int m_animationTypeFramesCount = 3;
        /// <summary>
        /// While set, the walk cycle is pinned to frame 1 of the current row.
        /// </summary>
        private bool idle = true;

        public bool heart1Full = true;
        public bool heart2Full = true;
        public bool heart3Full = true;

        public int currentHealth = 3;


        public Player(Texture2D texture, Rectangle rectangle, Vector2 speed) : base(texture)
        {
            _rectangle = rectangle;
            _collisionRec = new Rectangle(0, 0, _rectangle.Width, _rectangle.Height);

            Speed = speed;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            DoAnimation(gameTime);
            spriteBatch.Draw(_texture, Position, _rectangle, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, Layer);
        }

        public void MovePlayer(GameTime gameTime)
        {
            // The sprite is assumed idle at the start of each call, and a held D or A below clears
            // that again, so releasing the keys stops the walk cycle.
            if (m_animationType == Animationtype.RunRight)
            {
                _rectangle.X = 2*_rectangle.Width;
                idle = true;
            }

            if (m_animationType == Animationtype.RunLeft)
            {
                _rectangle.X = 2 * _rectangle.Width;
                idle = true;
            }



            if (Keyboard.GetState().IsKeyDown(Keys.D))
            {
                // A right attack flag does not block this; only the left one stops the sprite
                // turning right.
                if(laserLeftAttacking == false)
                {
                    idle = false;
                    m_animationType = Animationtype.RunRight;
                }
            }

            if (Keyboard.GetState().IsKeyDown(Keys.A))
            {
                if(laserAttacking == false)
                {
                    idle = false;
                    m_animationType = Animationtype.RunLeft;
                }
            }

            if (Keyboard.GetState().IsKeyDown(Keys.Space))
            {
                // A jump starts only when vertical speed is zero. Position is nudged by -6 at
                // once, and nothing in this class changes Speed.Y afterwards.
                if(Speed.Y == 0)
                {
                    Speed.Y = -6f;
                    Position.Y += Speed.Y;
                }
            }
        }

        private void DoAnimation(GameTime gameTime)
        {
            // At 60 updates per second the index gains 5/60, about 0.083 per draw, so each frame
            // shows for 12 draws.
            m_animationIndex += (float)gameTime.ElapsedGameTime.TotalSeconds * m_animationSpeed;

            if (idle)
            {
                // An idle sprite shows the middle frame of its row.
                m_animationIndex = 1;
            }

            if (m_animationIndex >= m_animationTypeFramesCount)
            {
                m_animationIndex = 0;
            }

            // Column comes from the whole part of the index, so an index of 2.7 draws frame 2; the
            // index is reset once it reaches 3, so only frames 0 to 2 are drawn.
            _rectangle.X = (int)m_animationIndex * _rectangle.Width;
            _rectangle.Y = (int)m_animationType * _rectangle.Height;
        }

        public override void Update(GameTime gameTime)
        {
            // These are set before MovePlayer, so a jump's nudge to Position.Y shows in the
            // collision rectangle only on the next frame.
            _collisionRec.X = (int)Position.X;
            _collisionRec.Y = (int)Position.Y;

            MovePlayer(gameTime);
            GetDamaged(gameTime);

            // D is checked first, so holding both keys moves right.
            if(Keyboard.GetState().IsKeyDown(Keys.D) && hasXRightCollision == false) // Only moves right if no collision exists
            {
                Speed.X = 10f;
            }
            else if (Keyboard.GetState().IsKeyDown(Keys.A) && hasXLeftCollision == false) // Only moves left if no collision exists
            {
                Speed.X = -10f;
            }
            else // No player movement
            {
                // This branch is also taken when the held key's direction is blocked, so a
                // collision flag stops movement for one frame only and must be set again each
                // frame to keep blocking.
                Speed.X = 0;
                hasXLeftCollision = false;
                hasXRightCollision = false;
                
            }


            if(Speed.X == 0)
            {
                idle = true;
            }
        
        }

        private void GetDamaged(GameTime gameTime)
        {
            if (damaged == true)
            {
                // One point is lost per time the flag is set, and clearing it stops the same hit
                // counting twice.
                currentHealth -= 1;
                damaged = false;

                
                // Health 3 to 2 empties heart 3, 2 to 1 empties heart 2, and 1 to 0 empties heart
                // 1; below zero no heart changes.
                switch (currentHealth)
                {
                    case 3:
                        heart1Full = true;
                        heart2Full = true;
                        heart3Full = true;
                        break;

                    case 2:
                        heart3Full = false;  
                        break;

                    case 1:
                        heart2Full = false;
                        break;

                    case 0:
                        heart1Full = false;
                        break;
                }
                
            }

        }
    }
}
