/*
 * An animated goal sprite that scrolls with the player and reports whether the player touches it.
 * Each Update moves the collision rectangle to Position, steps an eight-frame strip, scrolls by
 * the player's Speed.X at factor 30, and then sets won from the overlap of the two collision
 * rectangles.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ClawfulFuture
{
    class Portal : Sprite
    {
        public Player _player;
        public Rectangle _collisionRec;
        public Rectangle _rectangle;

        public int spriteIndex;
        public bool won;

        public float _animationIndex;
        private float _animationSpeed = 5;
        private int _animationTypeFramesCount = 8;

        public Portal(Texture2D texture, Rectangle rectangle, Player player) : base(texture)
        {
            _rectangle = rectangle;
            _collisionRec = new Rectangle(0, 0, _rectangle.Width, _rectangle.Height);
            _player = player;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(_texture, Position, _rectangle, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, Layer);
        }

        public override void Update(GameTime gameTime)
        {
            
            _collisionRec.X = (int)Position.X;
            _collisionRec.Y = (int)Position.Y;
            DoAnimation(gameTime);
            // Scrolling comes after the collision rectangle is set, so the overlap test uses the
            // position from the start of this frame.
            ApplySpeed(gameTime, _player, 30);

            // Together the two checks make won follow the overlap on every frame rather than
            // latching once true.
            if (_player._collisionRec.Intersects(_collisionRec))
            {
                won = true;
            }

            if (!_player._collisionRec.Intersects(_collisionRec))
            {
                won = false;
            }
            

        }

        private void DoAnimation(GameTime gameTime)
        {
            _animationIndex += (float)gameTime.ElapsedGameTime.TotalSeconds * _animationSpeed;

            // Frames run 0 to 7, as the reset happens once the index reaches 8.
            if (_animationIndex >= _animationTypeFramesCount)
            {
                _animationIndex = 0;
            }

            // Only the column changes; the row stays where the constructor's rectangle put it.
            _rectangle.X = (int)_animationIndex * _rectangle.Width;

        }
    }
}
