/*
 * Installs a 3ds Max plugin from embedded resources and adjusts 3ds Max configuration. Installed
 * 3ds Max versions for the years 2013 to 2024 are found through the registry. For each one found,
 * the matching per-year assembly and a shared ObjectListView assembly are written into its
 * bin\assemblies folder. A menu item can instead set loadFromRemoteSources in each install's
 * 3dsmax.exe.config. Both actions first offer to kill running 3dsmax processes, and a help PDF is
 * extracted to the temp folder and opened on request and after a successful install.
 */
using BraviVia.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Xml;

namespace BraviVia
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Taken from the executing assembly's version and appended to the window title in the
        /// constructor.
        /// </summary>
        public static string Version
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Inclusive year range scanned by both getMaxs and elevate_Click; install has a resource
        /// case for each year, and a year without one is skipped.
        /// </summary>
        const int minVer = 2013;

        const int maxVer = 2024;

        ContextMenu menu;

        MenuItem miElevate, miHost;

        public MainWindow()
        {
            InitializeComponent();

            title.Content += $" {Version}";

            desc.Content = $"For 3dsMax {minVer} - {maxVer}";

            // The menu is anchored below btnMenu and opened by its left click, not by
            // right-clicking.
            menu = new ContextMenu { PlacementTarget = btnMenu, Placement = PlacementMode.Bottom };
            menu.Items.Add(miElevate = new MenuItem { Header = "提升 Max" });
            menu.Items.Add(new Separator());
            menu.Items.Add(miHost = new MenuItem { Header = "访问官网" });

            miElevate.Click += elevate_Click;
            miHost.Click += (s, _) => Process.Start("https://www.vendor.example/");

            btnMenu.Click += (s, _) => menu.IsOpen = true;

            // DragMove is only valid while the left button is down, hence the button check.
            MouseDown += (s, e) => { if (e.ChangedButton == MouseButton.Left) DragMove(); };
            btnClose.Click += (s, _) => Close();
            help.Click += (s, _) => viewHelp();
            inst.Click += inst_Click;
        }

        /// <summary>
        /// Returns true when no 3dsmax process is running or the user agrees to kill them all;
        /// false only when the user cancels.
        /// </summary>
        bool ensureNoMax()
        {
            var procs = Process.GetProcessesByName("3dsmax");
            if(procs.Length > 0)
            {
                if (MessageBox.Show("是否强制关闭所有 3dsMax 并继续操作？", "PELROBEX", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                {
                    foreach (var p in procs)
                        p.Kill();
                    return true;
                }
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Any running Max is closed before files are written. On success the window closes before
        /// the result message, then the help opens. Any exception from the registry, file writes or
        /// process handling is shown in a message box.
        /// </summary>
        void inst_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ensureNoMax())
                    return;

                var results = install();
                if(results.Length > 0)
                {
                    Close();
                    MessageBox.Show("复古图层成功安装到以下 3ds Max 中：\n"+string.Join(", ",results), "PELROBEX", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    viewHelp();
                }
                else
                    MessageBox.Show("未找到 3dsMax 安装路径！", "PELROBEX", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch(Exception ex)
            {
                MessageBox.Show("安装失败！\n"+ex.Message, "PELROBEX", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Picks embedded bytes by year; a year with no matching case leaves null and is skipped.
        /// Both files are overwritten on each run. Returns the years written.
        /// </summary>
        int[] install()
        {
            var list = new List<int>();
            var dicPaths = getMaxs();
            foreach (var kv in dicPaths)
            {
                byte[] dllPelrobex = null;
                switch (kv.Key)
                {
                    case 2013:
                        dllPelrobex = Properties.Resources.PELROBEX_2013;
                        break;
                    case 2014:
                        dllPelrobex = Properties.Resources.PELROBEX_2014;
                        break;
                    case 2015:
                        dllPelrobex = Properties.Resources.PELROBEX_2015;
                        break;
                    case 2016:
                        dllPelrobex = Properties.Resources.PELROBEX_2016;
                        break;
                    case 2017:
                        dllPelrobex = Properties.Resources.PELROBEX_2017;
                        break;
                    case 2018:
                        dllPelrobex = Properties.Resources.PELROBEX_2018;
                        break;
                    case 2019:
                        dllPelrobex = Properties.Resources.PELROBEX_2019;
                        break;
                    case 2020:
                        dllPelrobex = Properties.Resources.PELROBEX_2020;
                        break;
                    case 2021:
                        dllPelrobex = Properties.Resources.PELROBEX_2021;
                        break;
                    case 2022:
                        dllPelrobex = Properties.Resources.PELROBEX_2022;
                        break;
                    case 2023:
                        dllPelrobex = Properties.Resources.PELROBEX_2023;
                        break;
                    case 2024:
                        dllPelrobex = Properties.Resources.PELROBEX_2024;
                        break;
                }
                if (dllPelrobex == null)
                    continue;
                var dllObj = Properties.Resources.ObjectListView;

                var dest1 = System.IO.Path.Combine(kv.Value, @"bin\assemblies\PELROBEX.dll");
                var dest2 = System.IO.Path.Combine(kv.Value, @"bin\assemblies\ObjectListView.dll");
                // A failed write throws out of the loop, so earlier years stay installed but go
                // unreported because the exception reaches inst_Click's catch.
                File.WriteAllBytes(dest1, dllPelrobex);
                File.WriteAllBytes(dest2, dllObj);

                list.Add(kv.Key);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Maps each year to its install directory, holding only the years that have a registry
        /// entry.
        /// </summary>
        Dictionary<int, string> getMaxs()
        {
            var dicPaths = new Dictionary<int, string>();
            for (int ver = minVer; ver <= maxVer; ++ver)
            {
                // The registry uses a version number equal to year minus 1998, e.g. 2013 → 15 (key
                // "15.0") and 2024 → 26 (key "26.0").
                var path = getInstDir(ver - 1998);
                if (path != null)
                    dicPaths.Add(ver, path);
            }
            return dicPaths;
        }

        /// <summary>
        /// Reads Installdir under HKLM\SOFTWARE\Autodesk\3dsMax\{ver}.0 in the 64-bit view,
        /// whatever the process bitness. If the key or value is missing, the call inside the try
        /// throws and null is returned.
        /// </summary>
        string getInstDir(int ver)
        {
            var key = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64)
                .OpenSubKey($@"SOFTWARE\Autodesk\3dsMax\{ver}.0");
            try
            {
                return key.GetValue("Installdir").ToString();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the same year scan as getMaxs, but edits each found install's 3dsmax.exe.config
        /// instead of copying assemblies.
        /// </summary>
        void elevate_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ensureNoMax())
                    return;

                var results = new List<int>();
                for (int ver = minVer; ver <= maxVer; ++ver)
                {
                    var path = getInstDir(ver - 1998);
                    if (path != null)
                    {
                        var cfg = System.IO.Path.Combine(path, @"3dsmax.exe.config");
                        // A missing or malformed config makes elevate throw, which ends the loop
                        // and reports failure for all years.
                        elevate(cfg);
                        results.Add(ver);
                    }
                }
                if (results.Count > 0)
                    MessageBox.Show("以下 3ds Max 权限提升完毕:\n" + string.Join(", ", results), "PELROBEX", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                else
                    MessageBox.Show("未找到 3dsMax 安装路径！", "PELROBEX", MessageBoxButton.OK, MessageBoxImage.Error);
            }catch(Exception ex)
            {
                MessageBox.Show("提升失败！\n" + ex.Message, "PELROBEX", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// The .bk backup is made only if absent, so it keeps the content from the first run. It
        /// expects a configuration root element, creates runtime and loadFromRemoteSources when
        /// missing, and sets enabled="true".
        /// </summary>
        void elevate(string file)
        {
            var bk = file + ".bk";
            if (!File.Exists(bk))
                File.Copy(file, bk);
            var doc = new XmlDocument();
            doc.Load(file);
            var root = doc.SelectSingleNode("configuration");
            var runtime = root.SelectSingleNode("runtime");
            if(runtime == null)
            {
                runtime = doc.CreateElement("runtime");
                root.AppendChild(runtime);
            }
            XmlElement load= runtime.SelectSingleNode("loadFromRemoteSources") as XmlElement;
            if (load == null)
            {
                load = doc.CreateElement("loadFromRemoteSources");
                runtime.AppendChild(load);
            }
            // The file is saved only when the attribute changes, so repeated runs leave an already
            // enabled config untouched.
            if(load.GetAttribute("enabled") != "true")
            {
                load.SetAttribute("enabled", "true");
                doc.Save(file);
            }

        }


        /// <summary>
        /// Writes the embedded PDF to the TMP folder and opens it with the shell's default handler.
        /// Errors are swallowed so that a help failure never disturbs the install or elevate
        /// messages.
        /// </summary>
        void viewHelp()
        {
            string tmp = System.IO.Path.Combine(Environment.GetEnvironmentVariable("TMP"), "PELROBEX_help.pdf");
            try
            {
                File.WriteAllBytes(tmp, Properties.Resources.help);
                Process.Start(tmp);
            }
            catch
            {

            }
        }
    }
}
