using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
namespace ixnerel
{
    static class Program
    {
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd); 
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            String current_path; //pen drive path
            String startup_path = Application.StartupPath;
            String exe_path = Application.ExecutablePath;

            // Slideshow folder sits beside the launcher and shares its name minus extension, e.g.
            // E:\show.exe reads E:\show.
            current_path = Path.ChangeExtension(exe_path, null);

            String[] startup_path_spr;
            String targetDrive;
            String setupPath;

            /*It is looking for the drive name to launch the setup*/
            startup_path_spr = startup_path.Split(':');
            // Text before the first colon is the drive letter, e.g. "E:\tools" gives "E". A UNC
            // start path has no colon, so the whole path is kept.
            targetDrive = startup_path_spr[0];
            setupPath = targetDrive + ":\\ZalmelioPlayer\\ZalmelioPlayerSetup.exe";

            String environment_path;
            // Only the user-level variable is read. If it is unset the result is null,
            // Directory.Exists returns false, and setup runs.
            environment_path = Environment.GetEnvironmentVariable("Zalmelio_Install_Path", EnvironmentVariableTarget.User);

            bool exists = System.IO.Directory.Exists(environment_path);

            // If Directory (environment_path) does not exists... Installation of the player.
            if (!(exists))
            {
                // Setup must finish before any slideshow is opened, so the launcher blocks until
                // it exits.
                try
                {
                    Process process = Process.Start(setupPath);
                    process.WaitForExit();
                }
                catch (System.ComponentModel.Win32Exception) { }
            }

            exists = System.IO.Directory.Exists(current_path);

            // If Directory (current_path) does not exists... nothing to do
            if (!(exists)) { }
            else
            {
                // Files already copied stay in place if a later copy throws; existing files are
                // overwritten.
                try { copy_dir_to(current_path, @"C:\ZalmelioPPT"); }
                catch
                {
                    /********This code is run code if we are not able to copy pp files*********/
                    String[] chk_files = System.IO.Directory.GetFiles(current_path);
                    String fi = "";
                    int pptx_file_flag = 0;
                    String pptx_file_name = "";

                    /*************This block check if we have *pptx file in pen drive************/
                    for (int i = 0; i < chk_files.Length; i++)
                    {
                        fi = chk_files[i].ToLower();
                        // Suffix match without a dot, so any name ending in "ppt" matches. The
                        // first match in directory enumeration order wins, and that order is not
                        // guaranteed.
                        if (fi.EndsWith("pptx") || fi.EndsWith("ppt"))
                        {
                            pptx_file_name = chk_files[i];
                            pptx_file_flag = 1;
                            break;
                        }
                    }
                    /**************, to here*****************/

                    /*******if we found *pptx then launch that pptx*******/
                    if (pptx_file_flag == 1)
                    {
                        Process run_presentation = new Process();
                        run_presentation.StartInfo.FileName = pptx_file_name;
                        run_presentation.StartInfo.CreateNoWindow = true;
                        run_presentation.StartInfo.UseShellExecute = true;
                        // Start returns false when a running player takes the file; there is then
                        // no process to bring forward or wait for.
                        if (run_presentation.Start())
                        {
                            /***********This line brings the window to the foreground****/
                            IntPtr handle = run_presentation.MainWindowHandle;
                            // MainWindowHandle may still be zero right after Start, since the handle
                            // is read without waiting for input idle.
                            SetForegroundWindow(handle);
                            // The stick copy is shown and closed before the local folder is scanned.
                            run_presentation.WaitForExit();
                        }
                     }
                }

                // This runs even after a failed copy. If the local folder was never created,
                // GetFiles throws here.
                current_path = @"C:\ZalmelioPPT";
                string[] files1 = System.IO.Directory.GetFiles(current_path);
                string fi1 = "";
                int pptx_file_flag1 = 0;
                string pptx_file_name1 = "";

                /*************This block check if we have *pptx file in C:\ZalmelioPPT************/
                for (int i = 0; i < files1.Length; i++)
                {
                    fi1 = files1[i].ToLower();
                    if (fi1.EndsWith("pptx") || fi1.EndsWith("ppt"))
                    {
                        pptx_file_name1 = files1[i];
                        pptx_file_flag1 = 1;
                        break;
                    }
                }
                /**************, to here*****************/

                /*******if we found *pptx then launch that pptx*******/
                if (pptx_file_flag1 == 1)
                {
                    Process run_presentation = new Process();
                    run_presentation.StartInfo.FileName = pptx_file_name1;
                    run_presentation.StartInfo.CreateNoWindow = true;
                    run_presentation.StartInfo.UseShellExecute = true;
                    if (!run_presentation.Start()) return;
                    /***********This line brings the window to the foreground****/
                    IntPtr handle = run_presentation.MainWindowHandle;
                    SetForegroundWindow(handle);
                    run_presentation.WaitForExit();
                }
            }
        }

        private static void copy_dir_to(String source_dir, String dest_dir)
        {
            bool exists = System.IO.Directory.Exists(dest_dir);
            if (!(exists))
                System.IO.Directory.CreateDirectory(dest_dir);
            String[] files = System.IO.Directory.GetFiles(source_dir);

            for (int i = 0; i < files.Length; i++)
            {
                // Name is the text after the last backslash, e.g. "E:\show\a.pptx" gives "a.pptx".
                // Subfolders are not copied.
                int name_index = files[i].LastIndexOf('\\') + 1;
                String name = files[i].Substring(name_index, files[i].Length - name_index);
                System.IO.File.Copy(files[i], dest_dir + @"\" + name, true);
            }
        }
    }
}
