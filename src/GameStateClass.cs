/*
 * Holds the current screen in one static field shared by all code, starting at Menu; changeState
 * overwrites it.
 */
using Microsoft.Xna.Framework;

namespace xna_finall
{
    static class GameStateClass
    {
        public enum GameState { Menu, Game1, Help, about }

        public static GameState currentGameState = GameState.Menu;

        public static void changeState(GameState state, Game game)
        {
            currentGameState = state;
        }
    }
}
