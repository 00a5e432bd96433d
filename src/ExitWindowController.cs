namespace Assets
{
    /// <summary>
    /// The window that asks whether to leave the game.
    /// </summary>
    public class ExitWindowController : WindowController
    {
        public void ShowExitWindow()
        {
            Show();
        }
    }
}
