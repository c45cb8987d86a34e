/*
 * Static methods with Win32-style signatures, taking int handles and returning int codes,
 * implemented with WinForms, Process, WebRequest and one direct user32 call, plus WScriptShell for
 * registry reads, launching programs and sending keys. Handles passed as int are wrapped in IntPtr
 * and resolved with Control.FromHandle, which finds only WinForms controls created in this
 * process. ShellExecute and RegRead log caught errors through the tracing service and return a
 * neutral value.
 */
using TorvoDex;
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;

namespace DraviVex
{
    public class WinApi
    {
        public static int GetWindow(int HWnd, int wCmd)
        {
            throw new NotImplementedException();
        }
        // This method returns the parent window handle of the specified child window.
        public static int GetParent(int HWnd)
        {
            IntPtr ip;
            ip = new IntPtr(HWnd);
            Control myControl = Control.FromHandle(ip);
            // A control with no parent, such as a top-level form, gives 0; the handle must belong
            // to a WinForms control of this process, since FromHandle gives null otherwise.
            if (myControl.Parent == null) return 0;
            return (int)myControl.Parent.Handle;

        }


        public static void SetWindowLong(int HWnd, int nIndex, int dwNewLong)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// Sends a real request with a 15-second timeout and returns 1 when any response arrives
        /// and 0 when GetResponse throws, which includes HTTP error statuses; a malformed URL
        /// throws from Create, outside the try.
        /// </summary>
        public static int InternetCheckConnection(string lpszUrl, int dwFlags = 0, int dwReserved = 0)
        {
            bool myStatus;

            WebRequest myRequest = WebRequest.Create(lpszUrl);
            myRequest.Timeout = 15000;

            try
            {
                using var myResponse = myRequest.GetResponse();
                myStatus = true;
                myResponse.Close();
            }
            catch (Exception)
            {
                myStatus = false;
            }

            return myStatus ? 1 : 0;
        }



        [DllImport("user32.dll")]
        static extern IntPtr SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);
        public static void SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags)
        {
            IntPtr ip;
            ip = new IntPtr(hWnd);
            SetWindowPos(ip, hWndInsertAfter, X, Y, cx, cy, uFlags);
        }

        /// <summary>
        /// Only "open" is handled; any other operation throws inside the try, is traced and gives
        /// 0. An empty lpFile returns 1 without starting anything, and an empty lpDirecotry becomes
        /// the file's folder: "C:\docs\a.pdf" with "" runs in "C:\docs".
        /// </summary>
        public static int ShellExecute(int hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirecotry, int nShowCmd)
        {
            try
            {
                if (lpOperation == "open")
                {
                    if (lpFile.Length > 0)
                    {
                        if (lpDirecotry == "")
                        {
                            FileInfo f = new FileInfo(lpFile);
                            lpDirecotry = f.Directory.FullName;
                        }
                        Process p = new Process
                        {
                            StartInfo = new ProcessStartInfo
                            {
                                FileName = lpFile,
                                UseShellExecute = true,
                                WorkingDirectory = lpDirecotry
                            }
                        };

                        p.Start();
                    }


                }
                else
                {
                    throw new NotImplementedException();
                }
                return 1;
            }
            catch (Exception ex)
            {
                GalmeTix.Current.GetService<ITracer>().Trace(TracerOrigen.TError, @"ShellExecute", "", 0, ex.Message);
                return 0;
            }
        }
        public static int SetParent(int hWndChild, int hWndNewParent)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The child is first detached from its current parent, and a Form child becomes a
        /// borderless, non-top-level form so it can sit inside another control. With a null
        /// newParent the child goes back onto the form it was found on, unless it is that form
        /// itself.
        /// </summary>
        public static void SetParent(IControl child, IControl newParent)
        { 
            // Obtenemos el formulario en el que estamos trabajando.
            Form formParent = null;
            if (child != null)
            {
                // Captured before the removal below, because once detached the child can no longer
                // find its form.
                formParent = (child as Control).FindForm();
            }
            if (child.Parent != null) child.Parent.Controls.Remove(child as Control);
            if (child is Form)
            {
                Form f = (Form)child;
                f.TopLevel = false;
                f.FormBorderStyle = FormBorderStyle.None;
            }
            if (newParent != null)
            {
                (newParent as Control).Controls.Add(child as Control);
                return;
            }

            if ((child as Control).Parent != null)
            {
                (child as Control).Parent.Controls.Remove(child as Control);
                return;
            }
            if (formParent != null && formParent != child)
            {
                (formParent as Control).Controls.Add(child as Control);
                return;
            }
        }


        public static int SendMessageLong(int hWnd, uint Msg, int wParam, int lParam)
        {
            if (Msg == 4150) return 0;

            throw new NotImplementedException();
        }



        /// <summary>
        /// PointToScreen(0,0) gives the screen position of the client area's corner, while Width
        /// and Height are the outer size. Example: client origin at (100,50), size 200x80, gives
        /// Left 100, Top 50, Right 300, Bottom 130.
        /// </summary>
        public static int GetWindowRect(IntPtr handle, ref Rect rect)
        {
            Control myControl = Control.FromHandle(handle);

            //Get the upper left corner
            Point upperLeftSource = new Point(0, 0);
            upperLeftSource = myControl.PointToScreen(upperLeftSource);

            rect.Left = upperLeftSource.X;
            rect.Top = upperLeftSource.Y;
            rect.Right = upperLeftSource.X + myControl.Width;
            rect.Bottom = upperLeftSource.Y + myControl.Height;

            return 0;
        }

        public static int GetCurrentProcessId()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Pairs with SetCursor: name 32649 yields 16, which SetCursor turns into the hand cursor;
        /// every other name yields 0, which gives the default cursor.
        /// </summary>
        public static int LoadCursor(int instance, int name)
        {
            if (name == 32649) return 16;
            return 0;

        }

        public static int SetCursor(int cursor)
        {
            if (cursor == 16)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Hand;
                return 0;
            }
            else
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return 0;
            }
        }


        public static int SetErrorMode(int mode)
        {
            throw new NotImplementedException();
        }



    }
}



namespace DraviVex
{
    public class WScriptShell : IWScriptShell
    {
        public string RegRead(string keyName)
        {
            try
            {
                // Opens keyName under HKEY_LOCAL_MACHINE only and reads its default value; a
                // missing key gives "". A key with no default value makes GetValue return null, so
                // ToString throws, and the catch traces it and also returns "".
                using var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyName);
                if (key != null)
                {
                    return key.GetValue("").ToString();
                }
                return "";
            }
            catch (Exception ex)
            {
                GalmeTix.Current.GetService<IConexion>().Tr.Trace(TracerOrigen.TError, @"WScriptShell.RegRead", @"", 0, ex.Message);
                return "";
            }
        }

        public int Run(string command, int windowStyle, bool WaitOnReturn)
        {

            // command is used as a file name, not a command line, and its folder becomes the
            // working directory. Start can return null when the shell reuses an existing process;
            // then, or when WaitOnReturn is false, the result is 0, otherwise it blocks and
            // returns the exit code.
            var process = Process.Start(new ProcessStartInfo { FileName = command, WorkingDirectory = Path.GetDirectoryName(command), UseShellExecute = true });
            if (process == null || !WaitOnReturn) return 0;
            process.WaitForExit();
            return process.ExitCode;
        }



        public void SendKeys(string keys)
        {
            System.Windows.Forms.SendKeys.Send(keys);
        }

    }
}
