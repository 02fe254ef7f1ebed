/*
 * An enemy that, while not dead, turns its frame toward the player, dies when a laser rectangle
 * reaches it, reacts to touching the player and fires horizontal beams. Update runs these steps in
 * a fixed order, and a timer calls FireBeams at most every 0.2 seconds. Beams live in a small list
 * that is recycled rather than emptied. Once dead is set, Draw and Update do nothing, so the beams
 * stop and vanish with the enemy. The laser fields are public and are not set in this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace ClawfulFuture
{
    class Enemy : Sprite
    {
        public Player _player;
        public Rectangle _collisionRec, _rectangle;
        public int spriteIndex;
        public Rectangle laserCollRec, laserLeftCollRec;
        public bool dead;
        public float laserAnimIndex, laserAnimIndexLeft;
        public bool facingLeft;
        private Texture2D _beamTexture;
        private float shootTimer;
        private int playerKnockbackX = 15;
        /// <summary>
        /// Holds at most beamsInVolley beams; none is removed, and each returns to the enemy after
        /// travelling 500 units.
        /// </summary>
        private List<Sprite> beams = new List<Sprite>();
        private int beamsInVolley = 3;
        private int beamOffsetY = 20;

        public Enemy(Texture2D texture, Texture2D beamTexture, Rectangle rectangle, Player player) : base(texture)
        {
            _beamTexture = beamTexture;
            _rectangle = rectangle;
            _collisionRec = new Rectangle(0, 0, _rectangle.Width, _rectangle.Height);
            _player = player;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (!dead)
            {
                spriteBatch.Draw(_texture, Position, _rectangle, Color.White, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, Layer);
                foreach (Sprite b in beams)
                {
                    b.Draw(gameTime, spriteBatch);
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (!dead)
            {
                ApplySpeed(gameTime, _player, 30f);
                LookingDirection();
                // GetDamaged runs before CheckPlayerCollisions, so it tests the collision
                // rectangle placed on the previous Update.
                GetDamaged();
                CheckPlayerCollisions();
                shootTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                // The timer is zeroed rather than reduced, so leftover time is dropped.
                if (shootTimer > 0.2f)
                {
                    shootTimer = 0f;
                    FireBeams(gameTime);
                }
                foreach (Sprite beam in beams)
                {
                    beam.ApplySpeed(gameTime, _player, 30f);
                }

            }
        }

        private void CheckPlayerCollisions()
        {
            _collisionRec.X = (int)Position.X;
            _collisionRec.Y = (int)Position.Y;
            // Side hits count only when the overlap is within 7 units: with the enemy at X 100 and
            // a 20-wide player at X 85, 85 + 20 - 7 = 98 <= 100, so the player is flagged and the
            // enemy itself moves 15 units to X 115.
            if (_player._collisionRec.Intersects(_collisionRec) && _player.Position.X + _player._collisionRec.Width - 7 <= Position.X)
            {
                _player.hasXRightCollision = true;
                _player.damaged = true;
                Position.X += playerKnockbackX; 
            }
            if (_player._collisionRec.Intersects(_collisionRec) && _player.Position.X > Position.X + _collisionRec.Width - 7)
            {
                _player.hasXLeftCollision = true;
                _player.damaged = true;
                Position.X -= playerKnockbackX;
            }
            // A player whose bottom is within 14 units of the enemy's top is landing on it: it is
            // placed overlapping by 0.9 units and lifted 6 units, yet still flagged as damaged.
            if (_player._collisionRec.Intersects(_collisionRec) && _player.Position.Y + _player._collisionRec.Height - 14 <= Position.Y)
            {
                _player.damaged = true;
                _player.Position.Y = Position.Y - _player._collisionRec.Height + 0.9f;
                _player.Speed.Y = -6f;
                _player.Position.Y += _player.Speed.Y;
                if (_player.Speed.Y > 0f)
                {
                    _player.Speed.Y = 0f;
                }
            }
        }

        private void LookingDirection()
        {
            if (_player.Position.X < Position.X)
            {
                spriteIndex = 1;
                facingLeft = true;
            }
            else
            {
                spriteIndex = 0;
                facingLeft = false;
            }
            _rectangle.X = spriteIndex * _rectangle.Width;
        }

        private void GetDamaged()
        {
            // A laser kills only from its animation index 2 onward.
            if (laserAnimIndexLeft >= 2 && laserLeftCollRec.Intersects(_collisionRec))
            {
                dead = true;
            }
            if (laserAnimIndex >= 2 && laserCollRec.Intersects(_collisionRec))
            {
                dead = true;
            }
        }

        private void FireBeams(GameTime gameTime)
        {
            if (facingLeft)
            {
                if (beams.Count < beamsInVolley)
                {
                    Sprite l_beam = new Sprite(_beamTexture) { Layer = 1f };
                    l_beam.Position = Position;
                    l_beam.Position.Y += beamOffsetY;
                    beams.Add(l_beam);
                }
                // Every beam steps 30 units in the current facing direction, so turning reverses
                // the whole volley. With the enemy standing still, a beam passes 500 on its 17th
                // step (510) and is reset.
                foreach (Sprite b in beams)
                {
                    b.Position.X -= 30f;
                    if(b.Position.X <= Position.X - 500)
                    {
                        b.Position = Position;
                        b.Position.Y += beamOffsetY;
                    }
                }
            } 
            if (!facingLeft)
            {
                if (beams.Count < beamsInVolley)
                {
                    Sprite l_beam = new Sprite(_beamTexture) { Layer = 1f };
                    l_beam.Position = Position;
                    l_beam.Position.Y += beamOffsetY;
                    beams.Add(l_beam);
                }
                foreach (Sprite b in beams)
                {
                    b.Position.X += 30f;
                    if (b.Position.X >= Position.X + 500)
                    {
                        b.Position = Position;
                        b.Position.Y += beamOffsetY;
                    }
                }
            }
            foreach(Sprite b in beams)
            {
                // This hit test runs only on firing ticks.
                if (b.Rectangle.Intersects(_player._collisionRec))
                {
                    _player.damaged = true;
                }
            }
        }

    }
}
