/*
 * A drawable texture with a position and a layer, used as the base for scrolling game objects.
 * Draw renders the whole texture at Position, Update does nothing, and ApplySpeed moves the sprite
 * against the player's horizontal speed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ClawfulFuture
{
    public class Sprite : Component
    {
        protected float _layer;
        public float Layer
        {
            get { return _layer; }
            set { _layer = value; }
        }
        protected float _speed;
        // The image representing the sprite.
        public Texture2D _texture;

        // The sprite's position.

        public Vector2 Position;

        // Represents the sprite's collision boundaries.

        public Rectangle Rectangle
        {
            get
            {
                // Built from the full texture size, so for a sprite sheet it spans the whole sheet
                // rather than one frame; the setter discards any value.
                return new Rectangle((int)Position.X, (int)Position.Y, _texture.Width, _texture.Height);
            }
            set { }
        }


        public Sprite(Texture2D texture)
        {
            _texture = texture;
        }
        
        public void ApplySpeed(GameTime gameTime, Player player, float scrollingSpeed)
        {
            // At 60 updates per second and a factor of 30 this is 0.5, and with player Speed.X of
            // 10 the sprite moves 5 pixels left per frame.
            _speed = (float)(scrollingSpeed * gameTime.ElapsedGameTime.TotalSeconds);
            _speed *= player.Speed.X;
            Position.X -= _speed;
            
        }

        public override void Update(GameTime gameTime)
        {

        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(_texture, Position, null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, Layer);
        }



    }
}
