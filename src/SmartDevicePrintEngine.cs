/*
 * Lays out text on an in-memory character grid, keeps plain-text previews of it and sends the grid
 * to a bonded Bluetooth printer over an RFCOMM socket. CreatePage sizes the grid, the
 * WriteToLogicalPage overloads place text by 1-based column and row, and AddToPreview turns the
 * written rows into a StringBuilder kept in PageArray. Print finds the bonded device whose name
 * equals Port, connects, and hands the grid to Send. Send packs the cells into 512-byte packets
 * with CR LF after each row and paces the writes with sleeps. NewPage clears the grid at the same
 * size, so a preview must be taken before it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Bluetooth;
using Android.Util;
using Android.OS;

namespace MelmeFen
{
	public class SmartDevicePrintEngine
	{
        /// <summary>
        /// Every packet write sends this many bytes, whether or not the packet is full.
        /// </summary>
        const int PACKAGE_SIZE = 512;
		int iPageWidth, iPageHeight;
		/// <summary>
		/// Highest zero-based row written since the page was created. AddToPreview reads up to and
		/// including it, so a blank page still yields one row.
		/// </summary>
		int iBottomLine;
        int iPreviewPageIndex;
        public bool UseWaiter;
        public MelmeFen.TBaglanti baglanti;
        
		/// <summary>
		/// Accumulator shared by ReadLogicalPageByRow and AddToPreview. The reader appends to
		/// whatever it already holds, so it must be emptied between rows, as AddToPreview does.
		/// </summary>
		string Row;
       
        /// <summary>
        /// Indexed [row, column]. Cells never written stay '\0', which the preview and Send both
        /// turn into spaces.
        /// </summary>
        char[,] PageBuffer;
		/// <summary>
		/// Holds one StringBuilder per AddToPreview call, in call order.
		/// </summary>
		System.Collections.ArrayList PageArray;
		StringBuilder PreviewBuffer;
        private BluetoothAdapter bth = BluetoothAdapter.DefaultAdapter;
        /// <summary>
        /// Compared with the bonded device's name, not its address.
        /// </summary>
        public string Port = null;
        public SmartDevicePrintEngine()
        {
            
            PageArray = new System.Collections.ArrayList();

        }
		
		/// <summary>
		/// Replaces the grid with a fresh one of '\0' cells and resets the bottom row. It returns
		/// true or throws, never false, and a negative size comes back as the wrapped exception.
		/// </summary>
		public bool CreatePage(int Width, int Height)
		{
			try
			{
				PageBuffer = new char[Height,Width];
				iPageWidth = Width;
				iPageHeight = Height;
				iBottomLine = 0;
				return true;
			}
            catch (Exception ex)
			{
				throw new Exception("CreatePage() failed: " + ex.ToString());
			}
		}		
		
		/// <summary>
		/// Writes Value from 1-based column x on 1-based row y, overwriting what was there. With
		/// width 10, x = 9 and "AB" give 8 + 2 = 10 and fill columns 8 and 9. x = 10 gives 11 and
		/// throws before anything is written.
		/// </summary>
		public void WriteToLogicalPage(int x, int y, string Value)
		{
			--x;
			--y;
			// The row check rejects y equal to the height, which is out of range.
			if(x + Value.Length > iPageWidth  || x < 0 || y >= iPageHeight || y < 0)
			{
				throw new Exception("Page overflow");
			}
			for(int i = 0;i!= Value.Length;i++)
			{
				PageBuffer[y, x + i] = Convert.ToChar(Value.Substring(i,1));
			}
			if(iBottomLine < y)
			{
				iBottomLine = y;
			}
		}
		
		/// <summary>
		/// Writes Value into a field of Length columns starting at 1-based x on row y. The bounds
		/// are checked against the longer of field and text, and the page check runs before the
		/// field check.
		/// </summary>
		public void WriteToLogicalPage(int x, int y, int Length,int Alignment, string Value)
		{
			--x;
			--y;

			if(x + Math.Max(Length, Value.Length) > iPageWidth || x < 0 || y >= iPageHeight || y < 0)
			{
				throw new Exception("Page overflow");
			}
			if(Value.Length > Length)
			{
				throw new Exception("Field overflow");
			}
			switch(Alignment)
			{
				case 0:
					// The loop runs to the text length; the rest of the field is left as it is.
					for(int i = 0;i != Value.Length;i++)
					{
						PageBuffer[y,x + i] = Convert.ToChar(Value.Substring(i, 1));
					}
				break;
				// Right alignment pads the left part of the field with spaces. Length 6 and "42"
				// give Helper 4: four spaces, then '4' at x + 4 and '2' at x + 5.
				case 1:
					int Helper = Length - Value.Length;
					for(int i = 0;i != Helper;i++)
					{
						PageBuffer[y,x + i] = ' ';
					}
					for(int i = Helper;i != Length; i++)
					{
						PageBuffer[y,x + i] = Convert.ToChar(Value.Substring(i - Helper, 1));
					}
				break;
				// Any other alignment throws before writing, so the page and the bottom row stay
				// unchanged.
				default:
					throw new Exception("Unexpected alignment");
			}
			if(iBottomLine < y)
			{
				iBottomLine = y;
			}
		}
		
		/// <summary>
		/// Builds one zero-based row across the full page width. Empty cells become spaces, so the
		/// gaps between fields keep their columns.
		/// </summary>
		private String ReadLogicalPageByRow(int RowNumber)
		{
			for(int i = 0;i != iPageWidth; i++)
			{
				if(PageBuffer[RowNumber,i] == 0)
				{
					Row += " ";
				}
				else
				{
					Row += Convert.ToString(PageBuffer[RowNumber,i]);
				}
			}
			// Trailing spaces are removed.
			Row = Row.TrimEnd();
			return Row.ToString();
		}
		/// <summary>
		/// Drops the buffers. The class does not implement IDisposable, so this runs only when
		/// called. AddToPreview fails afterwards, because only the constructor creates PageArray.
		/// </summary>
		public void Dispose()
		{
			PreviewBuffer = null;
			PageBuffer = null;
			PageArray = null;
            Row = null;
			GC.Collect();
		}
		
		/// <summary>
		/// Clears the page by allocating a new grid at the current size, which also resets the
		/// bottom row. Before any CreatePage that size is 0 by 0.
		/// </summary>
		public void NewPage()
		{		
			PageBuffer = null;
			GC.Collect();
			CreatePage(iPageWidth, iPageHeight);
		}

        /// <summary>
        /// Connects to each bonded device named Port, sends the whole grid and closes the socket.
        /// If no bonded name matches, it returns without sending or failing. st records the last
        /// step reached and appears in the error text as "send:&lt;step&gt;:&lt;message&gt;".
        /// </summary>
        public void Print(bool isSlip)
        {
            string st = "a";
            try
            {
                ICollection<BluetoothDevice> deviceList = bth.BondedDevices;
                st = "b";
                foreach (BluetoothDevice device in deviceList)
                {
                    st = "c";
                    st = "d";
                    if (device.Name == Port)
                    {
                        st = "e";
                        // The well-known Bluetooth Serial Port Profile UUID.
                        var uuid = Java.Util.UUID.FromString("00001101-0000-1000-8000-00805F9B34FB");
                        st = "f";
                        var socket = device.CreateRfcommSocketToServiceRecord(uuid);
                        st = "g";
                        try
                        {
                        // Blocks until connected or throws. The finally closes the socket either
                        // way, before the outer catch rewraps the error.
                        socket.Connect();

                        st = "i";
                        // Slip mode sends three single bytes with a 100 ms pause after each, then
                        // passes isSlip on so that Send uses its slower pacing.
                        if (isSlip == true)
                        {
                            Send(0x1B, socket);
                            System.Threading.Thread.Sleep(100);
                            Send(33, socket);
                            System.Threading.Thread.Sleep(100);
                            Send(0x01, socket);
                            System.Threading.Thread.Sleep(100);
                        }
                        Send(PageBuffer, isSlip, socket);
                        st = "j";
                        }
                        finally
                        {
                            socket.Close();
                        }
                        st = "k";
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("send:" + st + ":" + ex.Message);
            }
        }

        /// <summary>
        /// Writes one byte through BeginWrite with an empty callback and returns without waiting
        /// for the write to finish.
        /// </summary>
        public void Send(byte Data, BluetoothSocket s)
        {
            byte[] k = new byte[1];
            uint btw = 1;

            k[0] = Data;
            s.OutputStream.BeginWrite(k, 0, Convert.ToInt32(btw), delegate(IAsyncResult x) { return; }, State.On);

            k = null;
            GC.Collect();
        }

		/// <summary>
		/// Sends every row of Data, not only those up to the bottom row, as one byte per cell
		/// followed by CR LF, in 512-byte packets. At width 48 each row is 50 bytes, so ten rows
		/// make 500 bytes, sent in one write at the end.
		/// </summary>
		public void Send(char[,] Data, bool IsSlip, BluetoothSocket s)
		{
            int X = 0;
			int Y=0, K=0, BoundY = 0, BoundX = 0, I = 0, V = 0;

            int s1;
            uint btw = PACKAGE_SIZE;
            byte[] LocalData = new byte[PACKAGE_SIZE];
            BoundY = Data.GetUpperBound(0) + 1;
            BoundX = Data.GetUpperBound(1) + 1;
            string st = "0";
            
            try
            {
                for (Y = 0; Y != BoundY; Y++)
                {
                    st = "1";

                    if (IsSlip == false) 
                    {
                        System.Threading.Thread.Sleep(2);
                    }

                    st = "2";
                    for (X = 0; X != BoundX; X++)
                    {
                        st = "3";
                        // The byte cast keeps only the low 8 bits, so characters above U+00FF go
                        // out as a different byte. Empty cells are sent as spaces.
                        if (((byte)Data[Y, X] != (byte)0))
                        {
                            st = "4";
                            LocalData[V] = (byte)Data[Y, X];
                            st = "5";
                            if ((Data[Y, X] == ' '))
                            {
                                I++;
                            }
                            st = "6";
                            if (((byte)Data[Y, X] == 32))
                            {
                                I++;
                            }
                            st = "7";
                        }
                        else
                        {
                            st = "8";
                            I++;
                            LocalData[V] = 32;
                        }
                        st = "9";
                        V++;
                        K++;
                        // A packet is sent when it is full; the rest goes after the last row. The
                        // full 512 bytes go every time, so the unused tail is sent as zeros.
                        if (V == PACKAGE_SIZE)
                        {
                            st = "10";
                            s.OutputStream.Write(LocalData, 0, Convert.ToInt32(btw));
                            if (IsSlip == false)
                            {
                                st = "11";
                                if (I > 200)
                                {
                                    System.Threading.Thread.Sleep(650);
                                }
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(8000);
                            }
                            st = "12";

                            // The counters and the buffer restart for the next packet.
                            I = 0;
                            V = 0;
                            try
                            {
                                st = "13";
                                for (s1 = 0; (s1 != PACKAGE_SIZE); s1++)
                                {
                                    LocalData[s1] = 0;
                                }
                                st = "14";
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("inxerr:" + ex.Message);
                            }
                            st = "15";
                        }
                    }
                    st = "16";
                    // CR LF is added byte by byte; a full packet is sent before more is added.
                    LocalData[V] = 13;
                    V++;
                    if (V == PACKAGE_SIZE)
                    {
                        s.OutputStream.Write(LocalData, 0, Convert.ToInt32(btw));
                        Array.Clear(LocalData, 0, PACKAGE_SIZE);
                        V = 0;
                    }
                    st = "17";
                    LocalData[V] = 10;
                    V++;
                    if (V == PACKAGE_SIZE)
                    {
                        s.OutputStream.Write(LocalData, 0, Convert.ToInt32(btw));
                        Array.Clear(LocalData, 0, PACKAGE_SIZE);
                        V = 0;
                    }
                    st = "18";
                }
                // Flushes the last partial packet. With width 48 and 10 rows, V is 500 here.
                if (V > 0)
                {
                    s.OutputStream.Write(LocalData, 0, Convert.ToInt32(btw));
                }
            }
            catch (Exception)
            {
                // Reports the step reached and the grid position. The original exception's message
                // is not kept.
                throw new Exception(st + ":Y=" + Y.ToString() + "::X=" + X.ToString() + ":BoundY=" + BoundY.ToString() + ":BoundX=" + BoundX.ToString());
            }          
            LocalData = null;
            GC.Collect();
		}
		
		/// <summary>
		/// Captures rows 0 through the bottom row as trimmed lines ending in CR LF and adds them to
		/// PageArray. Rows written at 1-based y 1 and 3 give three lines, the middle one empty.
		/// </summary>
		public void AddToPreview()
		{
			int Y = 0;
			PreviewBuffer = new StringBuilder();
			for(Y = 0; Y != iBottomLine + 1; Y++)
			{
				PreviewBuffer.Append(ReadLogicalPageByRow(Y));
				PreviewBuffer.Append("\r\n");
				Row = "";
			}						
			PageArray.Add(PreviewBuffer);
		}

		/// <summary>
		/// Returns the values from the last CreatePage, or 0 before any.
		/// </summary>
		public int PageWidth
		{
			get
			{
				return iPageWidth;
			}
		}
		
		public int PageHeight
		{
			get
			{
				return iPageHeight;
			}
		}
	}	
}
