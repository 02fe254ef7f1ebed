using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ClawfulFuture
{
    /// <summary>
    /// Background layer that scrolls with the cat's run and repeats its texture side by side.
    /// </summary>
    public class Parallax : Sprite
    {
        private Player _player;
        private float _scrollingSpeed;
        private bool _constantSpeed;

        public Parallax(Texture2D texture, Player player, float scrollingSpeed, bool constantSpeed) : base(texture)
        {
            _player = player;
            _scrollingSpeed = scrollingSpeed;
            _constantSpeed = constantSpeed;
        }

        public override void Update(GameTime gameTime)
        {
            if (_constantSpeed)
            {
                Position.X -= (float)(_scrollingSpeed * gameTime.ElapsedGameTime.TotalSeconds);
            }
            else
            {
                ApplySpeed(gameTime, _player, _scrollingSpeed);
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Starts at the copy whose left edge is at or left of the screen's, then repeats until
            // the screen is covered, however far the layer has scrolled either way.
            float x = Position.X % _texture.Width;
            if (x > 0)
            {
                x -= _texture.Width;
            }
            for (; x < Game1.screenWidth; x += _texture.Width)
            {
                spriteBatch.Draw(_texture, new Vector2(x, Position.Y), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, Layer);
            }
        }
    }
}
