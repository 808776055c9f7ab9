/*
 * Backs the EQ panel. Three bool properties map check-box states onto the byPassEq bytes of the
 * shared AllData singleton. One button command opens a per-zone ramp dialog, or resets EQ after
 * the user confirms. The reset work is not done here: the view model fires two static delegates
 * that other code assigns, so every instance reaches the same handlers.
 */
using GeneralUI.cls;
using GeneralUI.windows;
using MG2240eBAS1Z.windows;
using MG2240eBAS2Z.mode;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MG2240eBAS1Z.viewmode
{
    /// <summary>
    /// View model for EQ bypass and reset. hiLowPassAndByPasses index 0 is mic/line, 1 is aux and 2
    /// is masking.
    /// </summary>
    public class ByPassEqAndResetEqViewMode : ViewModeBase
    {
        /// <summary>
        /// Static hooks fired by the ResetEq button. Because they are static, any instance fires
        /// the same handler, and a null field makes the invoke do nothing.
        /// </summary>
        public delegate void BypassEqOrResetEq(Object sender);
        public static BypassEqOrResetEq m_BypassEqOrResetEq;
        public delegate void MaskingResetHiLowPass();
        public static MaskingResetHiLowPass m_ResetHiLowPass;


        /// <summary>
        ///micLine通道不旁路Eq设置
        /// <summary>
        public Boolean micLineByPassEq
        { 
            // Writes 1 for true and 0 for false into channel 0. The getter below treats only the
            // byte 1 as true, so a loaded file that holds any other value shows unchecked.
            set
            {
                if (value)
                {
                    AllData.getInstance().hiLowPassAndByPasses[0].byPassEq = 1;
                }
                else
                {
                    AllData.getInstance().hiLowPassAndByPasses[0].byPassEq = 0;
                }           
            }
            get
            {
                if (AllData.getInstance().hiLowPassAndByPasses[0].byPassEq == 1)
                {
                    return true;
                }
                else 
                {
                    return false;               
                }
            }        
        }

        /// <summary>
        ///Aux Line通道不旁路Aux设置
        /// <summary>
        public Boolean auxByPassEq
        {
            // Same 1/0 mapping as micLineByPassEq, on channel index 1; any stored byte other than
            // 1 reads back as false.
            set
            {
                if (value)
                {
                    AllData.getInstance().hiLowPassAndByPasses[1].byPassEq = 1;
                }
                else
                {
                    AllData.getInstance().hiLowPassAndByPasses[1].byPassEq = 0;
                }
            }
            get
            {
                if (AllData.getInstance().hiLowPassAndByPasses[1].byPassEq == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Masking通道不旁路Pass设置
        /// <summary>
        public Boolean maskingByPassEq
        {
            // Same 1/0 mapping on channel index 2; any stored byte other than 1 reads back as
            // false.
            set
            {
                if (value)
                {
                    AllData.getInstance().hiLowPassAndByPasses[2].byPassEq = 1;
                }
                else
                {
                    AllData.getInstance().hiLowPassAndByPasses[2].byPassEq = 0;
                }
            }
            get
            {
                if (AllData.getInstance().hiLowPassAndByPasses[2].byPassEq == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        private GeneralCommand m_buttonClickCmd;
        /// <summary>
        /// Created on first read and then reused, so every binding that reads the property gets the
        /// same command instance.
        /// </summary>
        public GeneralCommand buttonClickCommand
        {
            get
            {
                if(this.m_buttonClickCmd==null)
                {
                    this.m_buttonClickCmd = new GeneralCommand((para) =>
                    {
                        buttonClickFun(para);
                    });
                }
                return this.m_buttonClickCmd;
            }
        }

        private void buttonClickFun(object sender)
        {
            if (sender != null)
            {
                // The command parameter is taken as the clicked Button, and its Tag string selects
                // the action.
                String tg = (sender as Button).Tag.ToString();
                switch (tg)
                {
                    case "SchedulerZone1":
                        // The ramp window gets the zone index, 0 for the first scheduler zone and
                        // 1 for the second. It opens modally, owned by the top window.
                        SystemCommissioningRamp rampWin = new SystemCommissioningRamp(0);
                        rampWin.Owner = ControlHelper.GetTopWindow();
                        rampWin.ShowDialog();
                        break;
                    case "SchedulerZone2":
                        SystemCommissioningRamp rampWin2 = new SystemCommissioningRamp(1);
                        rampWin2.Owner = ControlHelper.GetTopWindow();
                        rampWin2.ShowDialog();
                        break;
                    case "ResetEq":
                        if(MessageBoxEx.Question("Reset Eq to 0dB,Are you sure reset.", ControlHelper.GetTopWindow()))
                        {
                            // Runs only on a yes answer. The EQ delegate gets the button as sender
                            // and fires before the hi/low pass reset, and either one is skipped if
                            // unassigned.
                            m_BypassEqOrResetEq?.Invoke(sender);
                            m_ResetHiLowPass?.Invoke();
                        }                
                        break;
                    default:
                        break;
                }
            }
        }



        /// <summary>
        /// OnCheckBoxChangedCommand命令
        /// <summary>
        private GeneralCommand m_OnCheckBoxChangedCommand;
        public GeneralCommand OnCheckBoxChangedCommand
        {
            get
            {
                if(m_OnCheckBoxChangedCommand == null)
                {
                    this.m_OnCheckBoxChangedCommand = new GeneralCommand((parameter) =>
                    {
                        checkBoxChangedFunc(parameter);
                    });
                }
                return m_OnCheckBoxChangedCommand;
            }
        }

        /// <summary>
        /// cheackBox点击事件
        /// </summary>
        /// <param name="sender">即cheackBox</param>
        private void checkBoxChangedFunc(Object sender)
        {
            // A null parameter returns at once, before the cast and the Tag read.
            if (sender == null)
            {
                return;
            }
            switch((sender as CustomCheckBox).Tag.ToString())
            {
                case "ByPassEq":
                default:
                    break;
            }
        }
    }
}
