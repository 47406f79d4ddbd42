using System;
using UnityEngine;

/// <summary>
/// The start: dotnet run --project host -- [scene name or build index], then typed commands on
/// standard input until quit or the end of input.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        BuildList.Register();
        Engine.LoadScene(args.Length > 0 ? args[0] : "Menu_Scene");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try { if (!Commands.Execute(line)) break; }
            catch (Exception e) { Console.WriteLine("Error: " + e.Message); }
        }
    }
}
