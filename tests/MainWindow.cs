using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MyAlbum.Controls;
using MyAlbum.DBAdapter;
using MyAlbum.Document;
using MyAlbum.UI;
using Xunit;

namespace MyAlbum.Tests
{
    /// <summary>
    /// The program as MyAlbumMain starts it, on a database and photo folder in a temp folder:
    /// the document layer, then the main window, shown. Modal dialogs that the window opens are
    /// answered in order by the actions given to Answer.
    /// </summary>
    public class MainWindow : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        public readonly TempDatabase Db = new TempDatabase();
        public readonly string PhotoDir;
        public readonly AlbumForm Form;
        public readonly MyAlbumMain Main = MyAlbumMain.Instance();
        private readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        private Form lastAnswered;
        private Exception answerError;
        private readonly Timer answerTimer = new Timer();

        public MainWindow()
        {
            PhotoDir = Path.Combine(Db.Dir, "photoes");
            DBManager.Instance().AddSystemSetting("PhotoDir", PhotoDir);
            Set(Main, "dbManager", DBManager.Instance());
            SystemSettings.Instance().CurrentLanguage = "en-US";
            SystemSettings.Instance().Initialize();
            Set(Main, "systemSettings", SystemSettings.Instance());
            Set(Main, "categoryList", new CategoryList());
            Main.Logined = false;
            Form = new AlbumForm();
            Main.AlbumFormView = Form;
            answerTimer.Interval = 20;
            answerTimer.Tick += OnAnswerTimerTick;
            answerTimer.Start();
            Form.Show();
            Pump();
        }

        public static void Set(object target, string field, object value)
        {
            Type type = target as Type ?? target.GetType();
            type.GetField(field, Any).SetValue(target is Type ? null : target, value);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Any).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            foreach (MethodInfo m in target.GetType().GetMethods(Any))
            {
                if (m.Name == method && m.GetParameters().Length == args.Length)
                {
                    try { return m.Invoke(target, args); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                }
            }
            throw new MissingMethodException(method);
        }

        public AlbumListControl Albums { get { return Control<AlbumListControl>("albumList"); } }
        public ThumbnailList Photoes { get { return Control<ThumbnailList>("thumbnailList"); } }

        /// <summary>Adds an album to the selected category as the Add button does.</summary>
        public Album AddAlbum(string title)
        {
            return (Album)AddAlbumControl(title).AlbumModel;
        }

        public AlbumControl AddAlbumControl(string title)
        {
            Answer(Type("textBox", title));
            Click("addAlbumButton_Click");
            return Albums.SelectedAlbum;
        }

        /// <summary>
        /// JPEG files of one colour in the folder "in", taken a day apart in the given order.
        /// </summary>
        public string[] Images(Color colour, int width, int height, params string[] titles)
        {
            string dir = Path.Combine(Db.Dir, "in");
            Directory.CreateDirectory(dir);
            string[] files = new string[titles.Length];
            for (int i = 0; i < titles.Length; i++)
            {
                files[i] = Path.Combine(dir, titles[i] + ".jpg");
                using (Bitmap b = TempDatabase.Picture(colour, width, height)) b.Save(files[i], ImageFormat.Jpeg);
                File.SetLastWriteTime(files[i], new DateTime(2007, 1, 1).AddDays(i));
            }
            return files;
        }

        /// <summary>Drops files on the selected album as from the desktop and selects the first photo.</summary>
        public void DropFiles(string[] files)
        {
            Call(Form, "OnFileDropped", Albums.SelectedAlbum, files);
            Pump();
            Photoes.GetFirstThumbnail().SelectThumbnail();
        }

        /// <summary>A control of the main window, by its field name.</summary>
        public T Control<T>(string field)
        {
            return Get<T>(Form, field);
        }

        /// <summary>
        /// Clicks an album or a thumbnail: the control that loses the focus is validated first.
        /// </summary>
        public void Select(Control albumOrThumbnail)
        {
            Form.ValidateChildren();
            if (albumOrThumbnail is AlbumControl) Albums.SelectAlbum((AlbumControl)albumOrThumbnail);
            else ((Thumbnail)albumOrThumbnail).SelectThumbnail();
            Pump();
        }

        /// <summary>Runs a handler of the main window as its button or menu item does.</summary>
        public object Click(string handler)
        {
            object result = Call(Form, handler, Form, EventArgs.Empty);
            Pump();
            if (answerError != null) throw new InvalidOperationException("A dialog's answer failed", answerError);
            return result;
        }

        public void Answer(params Action<Form>[] actions)
        {
            foreach (Action<Form> action in actions) answers.Enqueue(action);
        }

        public int Unanswered { get { return answers.Count; } }

        public static Action<Form> Press(DialogResult result)
        {
            return form => form.DialogResult = result;
        }

        public static Action<Form> Type(string field, string text)
        {
            return form =>
            {
                ((TextBox)form.Controls.Find(field, true)[0]).Text = text;
                ((Button)form.AcceptButton).PerformClick();
            };
        }

        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XFlush(IntPtr display);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, UIntPtr delay);

        /// <summary>
        /// Drags with the X server's own pointer from a point of one control to a point of another,
        /// so that Mono's drag and drop runs as it does for a user. The pointer moves on a thread
        /// of its own while this one pumps the messages.
        /// </summary>
        public static void Drag(Control from, Point fromPoint, Control to, Point toPoint)
        {
            Point start = from.PointToScreen(fromPoint);
            Point end = to.PointToScreen(toPoint);
            System.Threading.Thread mouse = new System.Threading.Thread(() =>
            {
                IntPtr display = XOpenDisplay(null);
                Action<int, int> moveTo = (x, y) => { XTestFakeMotionEvent(display, -1, x, y, UIntPtr.Zero); XFlush(display); System.Threading.Thread.Sleep(100); };
                moveTo(start.X, start.Y);
                XTestFakeButtonEvent(display, 1, true, UIntPtr.Zero);
                for (int i = 1; i <= 10; i++) moveTo(start.X + (end.X - start.X) * i / 10, start.Y + (end.Y - start.Y) * i / 10);
                moveTo(end.X, end.Y);
                XTestFakeButtonEvent(display, 1, false, UIntPtr.Zero);
                XFlush(display);
                XCloseDisplay(display);
            });
            mouse.Start();
            while (mouse.IsAlive) Pump(20);
        }

        public static void Pump(int milliseconds = 100)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            } while (DateTime.Now < end);
        }

        /// <summary>Pumps messages until the condition holds, at most ten seconds.</summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end) Pump(20);
            Assert.True(condition());
        }

        // Answers the topmost modal dialog, once for each time it comes to the top.
        private void OnAnswerTimerTick(object sender, EventArgs e)
        {
            if (answers.Count == 0) return;
            Form top = null;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Modal && form.Visible && !(form is ProgressForm)) top = form;
            }
            if (top != null && top != lastAnswered)
            {
                lastAnswered = top;
                // Run from the message loop, not inside this tick, so that a dialog that the answer
                // opens in turn gets answered too.
                Action<Form> answer = answers.Dequeue();
                top.BeginInvoke((MethodInvoker)delegate
                {
                    try { answer(top); }
                    catch (Exception ex) { answerError = ex; top.DialogResult = DialogResult.Abort; }
                });
            }
            else if (top == null)
            {
                lastAnswered = null;
            }
        }

        public void Dispose()
        {
            answerTimer.Stop();
            UILocalization.OnUpdateUI -= (UILocalization.UpdateUI)Delegate.CreateDelegate(typeof(UILocalization.UpdateUI), Form, "UpdateUI");
            NewVersionChecker.NewVersionFoundEvent -= (NewVersionChecker.NewVersionFoundEventHandler)Delegate.CreateDelegate(
                typeof(NewVersionChecker.NewVersionFoundEventHandler), Form, "OnNewVersionFoundEvent");
            Category.CategorySeqNoChanged -= (Category.CategorySeqNoChangedHandler)Delegate.CreateDelegate(
                typeof(Category.CategorySeqNoChangedHandler), Main.Categories, "OnCategorySeqNoChanged");
            foreach (Form form in new ArrayList(Application.OpenForms)) form.Dispose();
            Db.Dispose();
        }
    }
}
