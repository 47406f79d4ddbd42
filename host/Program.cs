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
        string line = "scene " + (args.Length > 0 ? args[0] : "Menu_Scene");
        do
        {
            try { if (!Commands.Execute(line)) break; }
            catch (Exception e) { Console.Error.WriteLine("Error: " + e.Message); }
        }
        while ((line = Console.ReadLine()) != null);
    }
}
