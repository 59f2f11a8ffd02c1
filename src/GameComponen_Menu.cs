/*
 * Shows a four-entry menu over a background image while the shared game state is Menu, moves a
 * highlight with the Up and Down arrows, and acts on the chosen entry when Enter or Space is
 * pressed. The constructor cuts the menu texture into four equal horizontal strips and positions
 * them on screen. Update moves SelectedNo on key presses detected by comparing with the previous
 * frame's keyboard state. Draw paints the full menu and then covers the selected strip with the
 * same strip from the highlight texture, using a SpriteBatch taken from the game's services.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace xna_finall
{
    class GameComponen_Menu:DrawableGameComponent
    {
        Texture2D Texture;
        Texture2D Texture_Selected;
        Texture2D Texture_BG;

        Rectangle destRectAll;
        Rectangle[] destRect;
        Rectangle[] srcRect;
        Rectangle destRectBG;

        int MenuCount = 4;
        public int SelectedNo = 0;

        SpriteBatch sBatch;
        GraphicsDevice device;

        KeyboardState oldState;
        Game game;

        public GameComponen_Menu(Game game,Texture2D texture2D,Texture2D texture2D_selected,Texture2D texture_BG):base(game)
        {
            this.game = game;
            device = game.GraphicsDevice;
            this.Texture = texture2D;
            this.Texture_Selected = texture2D_selected;
            this.Texture_BG = texture_BG;

            srcRect = new Rectangle[MenuCount];
            destRect = new Rectangle[MenuCount];

            // Integer division: a 200-pixel-high texture gives strips at rows 0, 50, 100 and 150,
            // each 50 high; any leftover rows belong to no strip.
            int partHeight = Texture.Height / MenuCount;
            for(int i = 0; i < MenuCount; i++)
            {
                srcRect[i] = new Rectangle(0, i * partHeight, Texture.Width, partHeight);
            }

            // Centres the texture in the viewport, then shifts it 120 pixels left and 160 down; an
            // 800x480 viewport with a 200x200 texture gives xPos 180 and yPos 300.
            int xPos = device.Viewport.Width / 2 - Texture.Width / 2-120;
            int yPos = device.Viewport.Height / 2 - Texture.Height / 2+160;
            for(int i = 0; i < MenuCount; i++)
            {
                // Each strip keeps its offset within the texture, so destRect[i] sits exactly over
                // strip i of destRectAll.
                destRect[i] = new Rectangle(srcRect[i].X + xPos, srcRect[i].Y + yPos, Texture.Width, partHeight);
            }
            destRectAll = new Rectangle(xPos, yPos, Texture.Width, Texture.Height);
            destRectBG = new Rectangle(0, 0, Texture_BG.Width, Texture_BG.Height);
        }
        public override void Initialize()
        {
            oldState = Keyboard.GetState();
            base.Initialize();
        }
        public override void Update(GameTime gameTime)
        {
            if (GameStateClass.currentGameState != GameStateClass.GameState.Menu)
            {
                // Kept current while away, so a key held on returning is not read as a new press.
                oldState = Keyboard.GetState();
                return;
            }

            KeyboardState kbs = Keyboard.GetState();
            if(oldState.IsKeyUp(Keys.Up) && kbs.IsKeyDown(Keys.Up))
            {
                // Wraps around, so Up from entry 0 selects entry 3, and Down from 3 returns to 0.
                SelectedNo--;
                if (SelectedNo < 0)
                    SelectedNo = MenuCount - 1;
            }
            if(oldState.IsKeyUp(Keys.Down) && kbs.IsKeyDown(Keys.Down))
            {
                SelectedNo++;
                if (SelectedNo > MenuCount - 1)
                    SelectedNo = 0;
            }
            // Like the arrows, this fires only when the key was just pressed.
            if ((oldState.IsKeyUp(Keys.Enter) && kbs.IsKeyDown(Keys.Enter)) || (oldState.IsKeyUp(Keys.Space) && kbs.IsKeyDown(Keys.Space)))
            {
                // Entries 0 to 3 lead to Game1, Help, about and exit, so this order must match the
                // strip order in the texture.
                if (SelectedNo == 0)
                    GameStateClass.changeState(GameStateClass.GameState.Game1, game);
                else if (SelectedNo == 1)
                    GameStateClass.changeState(GameStateClass.GameState.Help, game);
                else if (SelectedNo == 2)
                    GameStateClass.changeState(GameStateClass.GameState.about, game);
                else if (SelectedNo == 3)
                    game.Exit();
            }
            // Saved only after all checks, so each comparison uses the previous frame's keys.
            oldState = kbs;

            base.Update(gameTime);
        }
        public override void Draw(GameTime gameTime)
        {
            if (GameStateClass.currentGameState != GameStateClass.GameState.Menu)
                return;
            device.Clear(Color.White);
            sBatch = (SpriteBatch)Game.Services.GetService(typeof(SpriteBatch));
            if (sBatch == null) return;

            sBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, SamplerState.LinearWrap, DepthStencilState.Default, RasterizerState.CullCounterClockwise);
            sBatch.Draw(Texture_BG, destRectBG, Color.White);
            sBatch.Draw(Texture, destRectAll, null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
            // The highlight texture is cut with the same srcRect, so it needs the same layout as
            // the menu texture.
            sBatch.Draw(Texture_Selected, destRect[SelectedNo], srcRect[SelectedNo], Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
            sBatch.End();
        }
    }
}
