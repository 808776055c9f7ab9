/*
 * Edits one of two scr entries in AllData's scrs array, picking the entry with the byte given to
 * the constructor. Both day and onOff read and write that entry through setNotifyChanged under
 * fixed property names. A close command shuts the window that hosts the element passed to it.
 */
using GeneralUI.cls;
using MG2240eBAS2Z.mode;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MG2240eBAS1Z.viewmode
{
    public class ScrViewMode : ViewModeBase
    {
        //0表示scr1,1表示scr2
        private byte mType;

        public byte day
        {
            get
            {
                // Each access picks the entry again from mType, but mType is set only in the
                // constructor, so an instance always stays on one entry.
                if (this.mType == 0)
                {
                    return AllData.getInstance().scrs[0].scrDay;
                }
                else
                {
                    return AllData.getInstance().scrs[1].scrDay;
                }
            }
            set
            {
                if (this.mType == 0)
                {
                    AllData.getInstance().scrs[0].scrDay = value;
                    setNotifyChanged<byte>("day", ref AllData.getInstance().scrs[0].scrDay, value);
                }
                else
                {
                    AllData.getInstance().scrs[1].scrDay = value;
                    setNotifyChanged<byte>("day", ref AllData.getInstance().scrs[1].scrDay, value);
                }
            }
        }

        public byte onOff
        {
            get
            {
                if (this.mType == 0)
                {
                    return AllData.getInstance().scrs[0].scrOnOff;
                }
                else
                {
                    return AllData.getInstance().scrs[1].scrOnOff;
                }
            }
            set
            {
                if (this.mType == 0)
                {
                    AllData.getInstance().scrs[0].scrOnOff = value;
                    setNotifyChanged<byte>("onOff", ref AllData.getInstance().scrs[0].scrOnOff, value);
                }
                else
                {
                    AllData.getInstance().scrs[1].scrOnOff = value;
                    setNotifyChanged<byte>("onOff", ref AllData.getInstance().scrs[1].scrOnOff, value);
                }
            }
        }

        private GeneralCommand m_close;

        public GeneralCommand close
        {
            get
            {
                // The command is built once; a parameter that is not a Visual, or that is not
                // hosted in a Window, makes it do nothing instead of throwing.
                if (this.m_close == null)
                {
                    this.m_close = new GeneralCommand((object para) =>
                    {
                        Visual c = para as Visual;
                        if (c == null)
                        {
                            return;
                        }
                        Window window = Window.GetWindow(c);
                        if (window == null)
                        {
                            return;
                        }
                        window.Close();
                    });
                }
                return this.m_close;
            }
        }


        public ScrViewMode(byte type)
        {
            this.mType = type;
        }
    }
}
