/*
 * Drives the main window. On construction it loads the default configuration, then exposes
 * commands that swap the page, footer and header frames, handle the title-bar buttons, and open,
 * reset, save or describe the configuration. Loading and saving go through ReadAtlasFile and
 * WriteAtlasFile, and the project name shown in the header is kept in AllData.fileName. After each
 * load the three frames are refreshed so their pages read the new data. The fileName field is
 * reused by the open, reset and save paths.
 */
using GeneralUI.cls;
using GeneralUI.windows;
using MG2240eBAS1Z.cls;
using MG2240eBAS1Z.windows;
using MG2240eBAS2Z.mode;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MG2240eBAS1Z.viewmode
{
    public class MainViewMode : ViewModeBase
    {

        /// <summary>
        /// The window whose frames and menu these commands drive; it is set once by the
        /// constructor.
        /// </summary>
        private MainWindow mainWin = null;

        public MainViewMode(MainWindow win)
        {
            mainWin = win;
            
            // Loads the default configuration before any page binds, so AllData starts filled. The
            // path is built from the process working directory, not the executable's folder.
            ReadAtlasFile.readFile(Environment.CurrentDirectory + "\\files\\default_file_admin.Z2HDM");
        }

        /// <summary>
        /// Menu切换页面命令
        /// </summary>
        private GeneralCommand _menuCmd;

        public GeneralCommand menuCmd
        {
            get
            {
                if (this._menuCmd == null)
                {
                    this._menuCmd = new GeneralCommand((param) =>
                    {
                        menuExec(param);
                    });
                }
                return this._menuCmd;
            }
        }

        /// <summary>
        /// The Tag length decides the branch: a Tag longer than 10 characters is treated as a page
        /// path, and a shorter one opens the settings menu. For example, ..\\pages\\MicLine.xaml
        /// loads that page, with footer Foot_micLine.xaml and header Head_MicLine.xaml.
        /// </summary>
        public void menuExec(object sender)
        {

            if (sender == null)
            {
                return;
            }
            String footStr = "";
            String headStr = "";

            RadioButton button = (sender as RadioButton);
            if (button.Tag.ToString().Length > 10)
            {
                switch (button.Tag.ToString())
                {
                    case "..\\pages\\MixerLevels.xaml":
                        footStr = "..\\pages\\Foot_mixer.xaml";
                        headStr = "..\\pages\\Head_General_page.xaml";
                        break;
                    case "..\\pages\\MicLine.xaml":
                        footStr = "..\\pages\\Foot_micLine.xaml";
                        headStr = "..\\pages\\Head_MicLine.xaml";
                        break;
                    case "..\\pages\\AuxSetting.xaml":
                        footStr = "..\\pages\\Foot_Aux.xaml";
                        headStr = "..\\pages\\Head_Aux.xaml";
                        break;
                    case "..\\pages\\MaskingZone1.xaml":
                        footStr = "..\\pages\\Foot_maskingZone1.xaml";
                        headStr = "..\\pages\\Head_Masking_zone1.xaml";
                        break;
                    case "..\\pages\\MaskingZone2.xaml":
                        footStr = "..\\pages\\Foot_maskingZone2.xaml";
                        headStr = "..\\pages\\Head_Masking_zone2.xaml";
                        break;
                    // An unlisted long Tag still loads as the page, but the footer and header then
                    // get empty relative URIs.
                    default:
                        break;
                }
                mainWin.pageContent.Source = new Uri(button.Tag.ToString(), UriKind.Relative);
                mainWin.foot.Source = new Uri(footStr, UriKind.Relative);
                mainWin.head.Source = new Uri(headStr, UriKind.Relative);
            }
            else
            {
                // A short Tag shows the settings popup and leaves all three frames as they are.
                mainWin.settingMenu.IsOpen = true;
                return;

            }
            

        }

        /// <summary>
        /// 窗体容器按钮对应操作
        /// </summary>
        private GeneralCommand _maxMainCloseBt;

        public GeneralCommand maxMainCloseBt
        {
            get
            {
                if (this._maxMainCloseBt == null)
                {
                    this._maxMainCloseBt = new GeneralCommand((param) =>
                    {
                        maxMainCloseBtCmd(param);
                    });
                }
                return this._maxMainCloseBt;
            }
        }


        private void maxMainCloseBtCmd(object sender)
        {
            if (sender == null)
            {
                return;
            }
            String tg = (sender as Button).Tag.ToString();
            switch (tg)
            {
                case "Help":
                    // Hands help.pdf to the shell so it opens in the system's default viewer; the
                    // relative name resolves against the working directory.
                    System.Diagnostics.Process.Start("help.pdf");
                    break;
                case "Min":
                    mainWin.WindowState = System.Windows.WindowState.Minimized;
                    break;
                case "Max":
                    // Toggles between maximized and normal. A window in any state other than
                    // maximized, minimized included, becomes maximized.
                    if (mainWin.WindowState.Equals(System.Windows.WindowState.Maximized))
                    {
                        mainWin.WindowState = System.Windows.WindowState.Normal;
                    }
                    else
                    {
                        mainWin.WindowState = System.Windows.WindowState.Maximized;
                    }
                    break;
                case "Close":
                    // The window closes whatever happens: if the user answers no, if the save
                    // succeeds, or if the save dialog that saveFile opens is cancelled.
                    if (MessageBoxEx.Question("Save the configuration?", ControlHelper.GetTopWindow()))
                    {
                        saveFile();
                    }
                    mainWin.Close();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// 左侧菜单命令按钮
        /// </summary>
        private GeneralCommand _menuSetting;
        private String fileName;
        public GeneralCommand menuSettingCommand
        {
            get
            {
                if (this._menuSetting == null)
                {
                    this._menuSetting = new GeneralCommand((para) =>
                    {
                        String tg = (para as Button).Tag.ToString();
                        switch (tg)
                        {
                            case "reset":
                                // This question passes no owner window. On yes, it reloads the
                                // same default file the constructor loads, names the project Blank
                                // Project and refreshes all three frames so the pages reread
                                // AllData.
                                if (MessageBoxEx.Question("Loading the factory default setting.\nwill erase current setting.\nAre you sure you want to do this?", null))
                                {
                                    fileName = Environment.CurrentDirectory + "\\files\\default_file_admin.Z2HDM";
                                    ReadAtlasFile.readFile(fileName);
                                    AllData.getInstance().fileName = "Blank Project";
                                    mainWin.pageContent.Refresh();
                                    mainWin.foot.Refresh();
                                    mainWin.head.Refresh();                                      
                                }
                                break;
                            case "open":
                                OpenFileDialog openfiledialog = new OpenFileDialog();
                                openfiledialog.Filter = "Z2HDM file|*.Z2HDM";
                                openfiledialog.RestoreDirectory = false;
                                // ShowDialog returns a nullable bool, so comparing with true
                                // treats both cancel (false) and null as no selection.
                                if (true == openfiledialog.ShowDialog())
                                {
                                    fileName = openfiledialog.FileName;

                                    // Preset to 255 before the read. Any value other than 1
                                    // afterwards shows a warning, but loading still continues.
                                    byte device = 255;
                                    ReadFileAtlas.getInstance().readDimeData<byte>(ref device, "device", fileName);
                                    if (device != 1)
                                    {
                                        MessageBoxEx.Warning("This file is not this device file.\nSome information may be lost.", ControlHelper.GetTopWindow());
                                    
                                    }

                                    ReadAtlasFile.readFile(fileName);
                                    // The project name is the text after the last backslash, minus
                                    // its last six characters (the length of .Z2HDM). For example,
                                    // ...\\Lobby.Z2HDM gives Lobby.Z2HDM, then Lobby.
                                    int index = fileName.LastIndexOf("\\");
                                    String projectName = fileName.Substring(index + 1);
                                    AllData.getInstance().fileName = projectName.Substring(0, projectName.Length - 6);
                                    // All three frames reload so every page picks up the newly
                                    // read settings and the new project name.
                                    mainWin.pageContent.Refresh();
                                    mainWin.foot.Refresh();
                                    mainWin.head.Refresh();
                                }
                                break;
                            case "save":
                                saveFile();
                                break;
                            case "about":
                                
                                MessageBoxEx.Info(version + "\n" + releaseDate + "\n© PelneTor Corporation", ControlHelper.GetTopWindow());
                                break;
                            default:
                                break;
                        }
                    });
                }
                return this._menuSetting;
            }
        }


        //保存文件的操作
        private void saveFile()
        {
            // Uses the same filter as the open dialog. On cancel, nothing is written and the shown
            // project name stays.
            SaveFileDialog savefiledialog = new SaveFileDialog();
            savefiledialog.Filter = "Z2HDM file|*.Z2HDM";
            savefiledialog.RestoreDirectory = false;
            if (true == savefiledialog.ShowDialog())
            {
                fileName = savefiledialog.FileName;
                // Unlike the open branch, fileName here ends up as the bare name with no path and
                // no six-character extension; saving as Lobby.Z2HDM leaves Lobby.
                fileName = fileName.Substring(fileName.LastIndexOf("\\") + 1);
                fileName = fileName.Substring(0, fileName.Length - 6);
                // Writes to the full chosen path. The value 1 is also the device value the open
                // branch accepts without a warning.
                WriteAtlasFile.WriteFile(savefiledialog.FileName, 1);
                AllData.getInstance().fileName = fileName;
                // Only the header frame is refreshed, so the new project name appears there.
                mainWin.head.Refresh();
            }
        }

        /// <summary>
        /// 窗体拖动事件
        /// </summary>
        /// 
        private GeneralCommand _moveForm;
        public GeneralCommand moveForm
        {
            get
            {
                if (this._moveForm == null)
                {
                    this._moveForm = new GeneralCommand((para) =>
                    {
                        moveFormFun(para);
                    });
                }
                return this._moveForm;
            }

        }

        /// <summary>
        /// Only logs the parameter to the console; the window itself is not moved here.
        /// </summary>
        private void moveFormFun(object sender)
        {
            Console.WriteLine("==============" + sender);
        }
    }
}
