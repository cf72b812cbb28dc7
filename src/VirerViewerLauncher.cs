/*
 * Starts the viewer executable found above the launcher's own folder and passes it the first
 * command-line argument. Before starting it, it makes sure a text file exists in a folder beside
 * local app data, and writes the argument into that file if a viewer process is already running.
 * With no arguments it does nothing.
 */
using System;
using System.IO;
using System.Diagnostics;

public class VirerViewerLauncher
{
    static void Main(string[] args)
    {

        if (args.Length == 0)
        {
            return;
        }

        String value = args[0];

        String basePath = AppDomain.CurrentDomain.BaseDirectory;

        Process process = new Process();

        // BaseDirectory normally ends in a separator, so "C:\A\B\L\" yields "C:\A\B\L", then
        // "C:\A\B", then "C:\A\VRer! Viewer.exe"; a path with too few separators makes Substring
        // throw.
        String baseFolderPath = basePath.Substring(0, basePath.LastIndexOf(Path.DirectorySeparatorChar));
        String parentFolderPath = baseFolderPath.Substring(0, baseFolderPath.LastIndexOf(Path.DirectorySeparatorChar));
        String programPath = parentFolderPath.Substring(0, parentFolderPath.LastIndexOf(Path.DirectorySeparatorChar) + 1) + "VRer! Viewer.exe";
        process.StartInfo = new ProcessStartInfo(programPath, value);
        process.StartInfo.CreateNoWindow = true;
        process.StartInfo.UseShellExecute = false;

        // Keeping text up to the last separator turns the Local folder path into its parent, so
        // LocalLow is reached as a sibling.
        String programDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        // Application.persistentDataPathだとLocalLow以下の指定が必要なので指定を書き直す
        String authTxtPath = programDataPath.Substring(0, programDataPath.LastIndexOf(Path.DirectorySeparatorChar) + 1) + "\\LocalLow\\Example Company Co_, L_t_d_\\VRer! Viewer\\VRerViewerLauncher.txt";

        // 該当のテキストが作られてないならば生成する(基本は認証直後に処理されるので生成はされないはず)
        if (!File.Exists(authTxtPath))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(authTxtPath));
            // Disposing closes the handle returned by File.Create, so the later WriteAllText can
            // open the file.
            File.Create(authTxtPath).Dispose();
        }

        // VRer! Viewer.exe が開いていれば
        if (Process.GetProcessesByName("VRer! Viewer").Length != 0)
        {
            // Launcher.exeが知ったToken値をテキストに書き込む
            File.WriteAllText(authTxtPath, value);
        }

        // The viewer is started whether or not one was already running, and always receives the
        // argument on its command line.
        process.Start();

    }
}
