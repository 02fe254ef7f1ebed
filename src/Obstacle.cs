/*
 * Scenery obstacle that scrolls with the player and blocks it: collisions set the player's
 * side-collision flags or stand it on the obstacle's top.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ClawfulFuture
{
    class Obstacle : Sprite
    {
        public Player _player;

        public Obstacle(Texture2D texture, Player player) : base(texture)
        {

            _player = player;
        }
        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(

                _texture,
                Position,
                null,
                Color.White,
                0f,
                new Vector2(0, 0),
                1.0f,
                SpriteEffects.None,
                Layer);
        }
        /// <summary>
        /// Scrolls with factor 30, as the wall and road layers. Seven pixels of overlap tell side
        /// hits: the player's left edge plus collision width minus 7 at or left of Position.X means
        /// a right-side hit; its bottom minus 14 at or above the top lands it.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            ApplySpeed(gameTime, _player, 30f);
            if (_player._collisionRec.Intersects(Rectangle) && _player.Position.X + _player._collisionRec.Width - 7 <= Position.X)
            {
                _player.hasXRightCollision = true;
            }
            if (_player._collisionRec.Intersects(Rectangle) && _player.Position.X > Position.X + Rectangle.Width - 7)
            {
                _player.hasXLeftCollision = true;
            }
            if (_player._collisionRec.Intersects(Rectangle) && _player.Position.Y + _player._collisionRec.Height - 14 <= Position.Y)
            {
                // Snaps the player 0.9 pixels into the top so the rectangles keep touching next
                // frame.
                _player.Position.Y = Position.Y - _player._collisionRec.Height + 0.9f;
                if (_player.Speed.Y > 0f)
                {
                    _player.Speed.Y = 0f;
                }
            }



        }

    }
}
