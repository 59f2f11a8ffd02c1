/*
 * Creates the graphics device manager; at initialization it registers one shared SpriteBatch as a
 * service and adds a menu component built from three textures, and base initialization then sets
 * up the components.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace xna_finall
{
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
        }
        protected override void Initialize()
        {
            Services.AddService(typeof(SpriteBatch), new SpriteBatch(GraphicsDevice));
            Components.Add(new GameComponen_Menu(this, Load("menu.png"), Load("menu_selected.png"), Load("background.png")));
            base.Initialize();
        }
        Texture2D Load(string name)
        {
            // Images are read straight from files beside the executable rather than through a
            // content manager.
            return Texture2D.FromFile(GraphicsDevice, Path.Combine(AppContext.BaseDirectory, name));
        }
        static void Main()
        {
            using (var game = new Game1())
                game.Run();
        }
    }
}
