namespace WelvoNor
{
    public static class Program
    {
        /// <summary>
        /// Starts the console: "--sitename NAME" opens that site profile first.
        /// </summary>
        public static void Main(string[] args)
        {
            var cmdLine = new CommandLineParser();
            cmdLine.ParseArgs(args);
            new WebDriveCLI().RunCommandLoop(cmdLine);
        }
    }
}
