// Starts the game: dotnet run --project example -- [SAVE_DIR], then one command a line.
using System;
using System.IO;

var host = new Host(args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), "saves"));
string line;
while (!host.Quit && (line = Console.ReadLine()) != null) host.Run(line);
