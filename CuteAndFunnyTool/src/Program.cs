/*
 * Starts the tool with Form1 as the application's main window.
 */
namespace CuteAndFunnyTool
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
