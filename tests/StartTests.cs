/*
 * Runs the program's real entry point in a fresh application domain against a test database, and
 * drives its main window from the test thread. StartedProgram.Start writes a config that points
 * the database setting at the test folder, creates the domain, and gets back a proxy whose RunMain
 * starts Main on a background STA thread. ReachesTheMainWindow should succeed before OpenFolder,
 * SearchByText or Close are used. Those calls reach the form through MyAlbumMain's instance and
 * marshal their work onto its UI thread. The first test starts the program twice on the same
 * database and checks which folder the second start opens.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ExpTreeLib;
using MyAlbum.Controls;
using MyAlbum.DBAdapter;
using MyAlbum.Document;
using MyAlbum.UI;
using Xunit;

namespace MyAlbum.Tests
{
    /// <summary>
    /// The program started by MyAlbumMain.Main, splash screen thread included, in an application
    /// domain of its own, where Windows Forms starts anew as in a new process, on the database of
    /// the given folder.
    /// </summary>
    public class StartedProgram : MarshalByRefObject
    {
        private Form lastDialog;

        public static StartedProgram Start(string dbDir, string savedFolder)
        {
            // The test domain's own config is copied beside the database with its value="db"
            // entries pointed at dbDir, so only the new domain reads the changed settings.
            string config = Path.Combine(dbDir, "MyAlbum.exe.config");
            File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
                .Replace("value=\"db\"", "value=\"" + dbDir + "\"").Replace("8765/version.txt", "8765/none"));
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            // Ticks make each domain name distinct, since both starts in a test share the same
            // dbDir.
            AppDomain domain = AppDomain.CreateDomain(Path.GetFileName(dbDir) + DateTime.Now.Ticks, null, setup);
            // The instance is created inside the new domain and only a proxy returns, so RunMain
            // and every later call run there against that domain's singletons.
            StartedProgram program = (StartedProgram)domain.CreateInstanceAndUnwrap(typeof(StartedProgram).Assembly.FullName, typeof(StartedProgram).FullName);
            program.RunMain(savedFolder);
            return program;
        }

        public void RunMain(string savedFolder)
        {
            // This writes the new domain's SystemSettings before Main's thread exists.
            SystemSettings.Instance().LastSelectedPath4AddingPhotoes = savedFolder;
            // Main is static and non-public, so it can only be reached by reflection.
            Thread main = new Thread(() => typeof(MyAlbumMain).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
            main.IsBackground = true;
            // Windows Forms needs a single-threaded apartment.
            main.SetApartmentState(ApartmentState.STA);
            main.Start();
        }

        /// <summary>
        /// The form is read afresh on every use and is null until Main has created it.
        /// </summary>
        private static AlbumForm Form { get { return MyAlbumMain.Instance().AlbumFormView; } }

        /// <summary>True when the main window is shown and the splash screen gone within twenty seconds.</summary>
        public bool ReachesTheMainWindow()
        {
            // A single open form means the splash screen has closed.
            Func<bool> reached = () => Form != null && Form.Visible && Application.OpenForms.Count == 1;
            // 200 tries of 100 ms give the twenty seconds.
            for (int i = 0; i < 200 && !reached(); i++) Thread.Sleep(100);
            return reached();
        }

        /// <summary>The folder selected and open in the Folder tab's tree.</summary>
        public string OpenFolder()
        {
            TreeView tree = MainWindow.Get<ExpTree>(Form, "folderExpTreeControl").TreeView;
            // This yields null when the selected node is not expanded, and otherwise the path held
            // in the node's Tag.
            return (string)Form.Invoke((Func<string>)(() => tree.SelectedNode.IsExpanded ? (string)tree.SelectedNode.Tag : null));
        }

        /// <summary>Searches by text as the button does and returns the titles found.</summary>
        public string[] SearchByText(string text)
        {
            // BeginInvoke is used because the handler shows a modal dialog, and Invoke would block
            // until that dialog was answered.
            Form.BeginInvoke((MethodInvoker)(() => MainWindow.Call(Form, "searchByTextButtonXP_Click", Form, EventArgs.Empty)));
            // Two dialogs are answered in turn: the first gets the text and the next is pressed
            // OK.
            Answer(MainWindow.Type("searchTextBox", text));
            Answer(MainWindow.Press(DialogResult.OK));
            ThumbnailList found = MainWindow.Get<ThumbnailList>(Form, "searchedThumbnailList");
            return (string[])Form.Invoke((Func<string[]>)(() => found.GetThumbnails().Cast<Thumbnail>().Select(t => t.Text).ToArray()));
        }

        // Answers the next dialog that comes over the main window within ten seconds.
        private void Answer(Action<Form> answer)
        {
            // The newest visible modal form is taken, skipping the one answered last, which may
            // still be open while it closes.
            Func<Form> top = () => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f != lastDialog);
            Form dialog = null;
            // 100 waits of 100 ms make ten seconds, and the first wait comes before the first
            // look.
            for (int i = 0; i < 100 && dialog == null; i++)
            {
                Thread.Sleep(100);
                // OpenForms is read on the UI thread.
                dialog = (Form)Form.Invoke(top);
            }
            if (dialog == null) throw new TimeoutException("No dialog came");
            lastDialog = dialog;
            Form.Invoke(answer, dialog);
        }

        public void Close()
        {
            // Both steps run in the program's domain through the proxy, so this closes that
            // domain's database connection.
            Form.Invoke((MethodInvoker)Form.Dispose);
            DBManager.Instance().CloseDB();
        }
    }

    public class StartTests
    {
        [Fact]
        public void StartsAsMainDoesFindsPhotoesAndStartsAgainInTheSavedFolder()
        {
            using (MainWindow w = new MainWindow())
            {
                w.AddAlbum("Summer");
                string[] files = w.Images(Color.Teal, 80, 60, "a_green", "b_red", "c_blue");
                w.DropFiles(files);
                string folder = Path.GetDirectoryName(files[0]);

                StartedProgram first = StartedProgram.Start(w.Db.Dir, folder);
                Assert.True(first.ReachesTheMainWindow());
                // Of the three titles only b_red matches "red".
                Assert.Equal(new[] { "b_red" }, first.SearchByText("red"));
                first.Close();

                StartedProgram second = StartedProgram.Start(w.Db.Dir, folder);
                Assert.True(second.ReachesTheMainWindow());
                Assert.Equal(w.Db.Dir, second.OpenFolder());
                second.Close();
            }
        }

        [Fact]
        public void ASplashClosedRightAfterItsStartFadesOut()
        {
            // A splash closed right after it starts must still leave no SplashScreen open, and the
            // sleep gives its fade time before polling.
            SplashScreen.ShowSplashScreen();
            SplashScreen.CloseForm();
            Thread.Sleep(1500);
            MainWindow.WaitFor(() => !Application.OpenForms.OfType<SplashScreen>().Any());
        }
    }
}
