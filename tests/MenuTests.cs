/*
 * Tests drive the real game one frame at a time, injecting held keys through Keyboard's non-public
 * SetKeys by reflection, and read which menu option is highlighted from pixels of the drawn back
 * buffer. The static game state is reset in each constructor because it outlives each game
 * instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using xna_finall;
using Xunit;

public class MenuTests : System.IDisposable
{
    Game1 game = new Game1();

    public MenuTests()
    {
        GameStateClass.currentGameState = GameStateClass.GameState.Menu;
        // One frame with no keys draws the menu before any test reads it.
        Press();
    }
    public void Dispose() { game.Dispose(); }

    // Holds exactly these keys down for one frame.
    void Press(params Keys[] keys)
    {
        typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new List<Keys>(keys) });
        game.RunOneFrame();
    }

    // The band drawn in the selected strip's colour, read from the frame just drawn.
    int Highlighted()
    {
        var frame = new Color[800 * 480];
        game.GraphicsDevice.GetBackBufferData(frame);
        // Samples column 280 at rows 340, 380, 420 and 460; option 2, for example, reads index
        // 420*800+280. Single throws unless exactly one band matches.
        return Enumerable.Range(0, 4).Single(i => frame[(340 + 40 * i) * 800 + 280] == new Color(220, 40, 40));
    }

    [Fact]
    public void MenuShowsWithOptionZeroHighlighted()
    {
        Assert.Equal(0, Highlighted());
    }

    [Fact]
    public void ArrowsMoveOnceAPressAndWrap()
    {
        Press(Keys.Up);
        // Up from option 0 wraps to 3, and holding it for a second frame moves nothing.
        Assert.Equal(3, Highlighted());
        Press(Keys.Up);
        Assert.Equal(3, Highlighted());
        Press();
        Press(Keys.Down);
        Assert.Equal(0, Highlighted());
        Press();
        Press(Keys.Down);
        Assert.Equal(1, Highlighted());
    }

    [Theory]
    [InlineData(0, Keys.Enter, "Game1")]
    [InlineData(1, Keys.Space, "Help")]
    [InlineData(2, Keys.Enter, "about")]
    public void ChoosingAnOptionChangesStateAndLeavesTheMenu(int downs, Keys key, string state)
    {
        // Releasing between presses makes each Down count once.
        for (int i = 0; i < downs; i++) { Press(Keys.Down); Press(); }
        Press(key);
        Assert.Equal(state, GameStateClass.currentGameState.ToString());
        Press();
        // Down pressed while away from the menu must leave the selection where it was chosen.
        Press(Keys.Down);
        Assert.Equal(downs, game.Components.OfType<GameComponen_Menu>().Single().SelectedNo);
        // Back on the menu with Enter and Space still held from the other screen: nothing fires.
        Press(Keys.Enter, Keys.Space);
        GameStateClass.currentGameState = GameStateClass.GameState.Menu;
        Press(Keys.Enter, Keys.Space);
        Assert.Equal("Menu", GameStateClass.currentGameState.ToString());
    }

    [Fact]
    public void ChoosingExitEndsTheGame()
    {
        bool exited = false;
        game.Exiting += (s, e) => exited = true;
        // Up from option 0 wraps to option 3, which is exit.
        Press(Keys.Up);
        Press(Keys.Enter);
        Assert.True(exited);
    }
}
