// Stand-in for the desktop's file browser, which System.Diagnostics.Process.Start opens on a folder: prints the folder,
// as Application.OpenURL (the browser's stand-in) prints an address. A type of the global namespace, it is what the
// game's `Process` names (it comes before the types of a `using System.Diagnostics;`).
public static class Process
{
    public static void Start(string folder) => System.Console.WriteLine("Open folder: " + folder);
}
