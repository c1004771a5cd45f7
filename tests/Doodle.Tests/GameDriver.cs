using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using GameStateManagement;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PRIROVEX.Peripherals;
using Xunit;
using zaldeZo;
using zaldeZo.Scenes;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Doodle.Tests
{
    /// <summary>
    /// One game for the whole run (MonoGame runs one game at a time), stepped frame by frame, with
    /// the player's mouse and keys handed to the top screen as the screen manager does.
    /// </summary>
    public sealed class GameDriver : IDisposable
    {
        public static readonly string DataHome = Path.Combine(Path.GetTempPath(), "doodle-tests-" + Environment.ProcessId);

        [ModuleInitializer]
        internal static void KeepSavesApart()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
        }

        public static void ClearSaves()
        {
            var store = IsolatedStorageFile.GetStore(IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null);
            if (store.FileExists("settings.dat"))
                store.DeleteFile("settings.dat");
        }

        public Game1 Game { get; }
        public ScreenManager Manager { get; }

        public GameDriver()
        {
            ClearSaves();
            Game = new Game1(480, 800);
            Game.RunOneFrame();
            Manager = (ScreenManager)Game.Components[0];
        }

        public Scene Top => Manager.GetScreens().Last();

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        /// <summary>
        /// Clears the screens, then shows the given screen as the game would.
        /// </summary>
        public T Show<T>(T screen) where T : Scene
        {
            foreach (Scene s in Manager.GetScreens())
                Manager.RemoveScreen(s);
            Manager.AddScreen(screen, PlayerIndex.One);
            Frames(25);
            return screen;
        }

        public InputHelper Mouse(Vector2 position, bool down, bool wasDown, Vector2? from = null)
        {
            var input = new InputHelper(Manager);
            MouseState State(bool pressed) => new MouseState((int)position.X, (int)position.Y, 0, pressed ? ButtonState.Pressed : ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released);
            input.mouseState.LastMouseState = State(wasDown);
            input.mouseState.CurrentMouseState = State(down);
            typeof(MouseInput).GetField("currentMousePosition", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(input.mouseState, position);
            typeof(MouseInput).GetField("prevMousePosition", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(input.mouseState, from ?? position);
            input.mouseState.dragging = down && wasDown;
            return input;
        }

        /// <summary>
        /// Presses and releases the left button at (x, y), then lets the game run on.
        /// </summary>
        public void Click(int x, int y)
        {
            var at = new Vector2(x, y);
            Top.HandleInput(Mouse(at, true, false));
            Top.HandleInput(Mouse(at, false, true));
            Frames(25);
        }

        /// <summary>
        /// Holds the button down along the points, one frame each, and releases it at the last.
        /// </summary>
        public void Drag(params Vector2[] points)
        {
            Drag(Top.HandleInput, points);
        }

        public void Drag(Action<InputHelper> handleInput, params Vector2[] points)
        {
            handleInput(Mouse(points[0], true, false));
            for (int i = 0; i < points.Length; i++)
                handleInput(Mouse(points[i], true, true, points[Math.Max(0, i - 1)]));
            handleInput(Mouse(points[points.Length - 1], false, true));
        }

        public void PressKey(Keys key)
        {
            var input = new InputHelper(Manager);
            typeof(Kboard).GetField("_currentKeyboardState", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(input.KbInput, new KeyboardState(key));
            Top.HandleInput(input);
            Frames(25);
        }

        /// <summary>
        /// Android's Back key, as the game pad's Back button that the screens read.
        /// </summary>
        public void PressBack()
        {
            var input = new InputHelper(Manager);
            var back = new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(), new Microsoft.Xna.Framework.Input.GamePadButtons(Buttons.Back), new GamePadDPad());
            typeof(PadInput).GetField("_currentGamePadState", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(input.GPad[0], back);
            Top.HandleInput(input);
            Frames(25);
        }

        public void Dispose()
        {
            Game.Dispose();
            Directory.Delete(DataHome, true);
        }
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameDriver>
    {
    }
}
