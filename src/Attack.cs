/*
 * A player attack sprite that plays a four-frame strip from its texture, starting at the player's
 * position. Each Update moves Position 25 units down, puts the collision rectangle at Position,
 * then runs DoAttack, where pressing J starts a swing that steps the source rectangle through the
 * frames until the index wraps.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ClawfulFuture
{
    class Attack : Sprite
    {
        private float m_animationSpeed = 5f;
        public Rectangle _rectangle, _collisionRec;
        public float m_animationIndex;
        /// <summary>
        /// The index resets once it reaches this count, so source frames 0 to 3 are shown.
        /// </summary>
        private int m_animationTypeFramesCount = 4;

        public bool isAttacking;
        public Player _player;

        public Attack(Texture2D texture, Rectangle rectangle, Player player) : base(texture)
        {
            _rectangle = rectangle;
            // Only the size comes from the frame here; Update moves the rectangle to Position each
            // frame.
            _collisionRec = new Rectangle(0, 0, _rectangle.Width, _rectangle.Height);
            _player = player;
            Position = player.Position;
            Layer = 1f;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(_texture, Position, _rectangle, Color.White, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, Layer);
        }

        private void DoAttack(GameTime gameTime)
        {
            if (Keyboard.GetState().IsKeyDown(Keys.J))
            {
                isAttacking = true;
            }
            if (isAttacking)
            {
                // At 5 frames per second the 4-frame swing lasts about 0.8 s, since the reset
                // waits for the index to reach 4.
                m_animationIndex += (float)gameTime.ElapsedGameTime.TotalSeconds * m_animationSpeed;
                if (m_animationIndex >= m_animationTypeFramesCount)
                {
                    m_animationIndex = 0f;
                    isAttacking = false;
                }
                // Truncation picks the frame: an index of 2.6 with 32-wide frames gives X = 64,
                // the third frame.
                _rectangle.X = (int)m_animationIndex * _rectangle.Width;
            }
        }

        public override void Update(GameTime gameTime)
        {
            Position.Y += 25f;
            _collisionRec.X = (int)Position.X;
            _collisionRec.Y = (int)Position.Y;
            DoAttack(gameTime);
        }
    }
}
