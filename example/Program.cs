// Starts the game and feeds it the commands typed on standard input, one a line, until it quits.
var game = new Game();
string line;
while (!game.Quit && (line = System.Console.ReadLine()) != null)
{
    game.Run(line);
}
