// Part of the start (the camera stand-in): the photo the camera "takes" - a valid 1x1 grey
// baseline JPEG, built from its segments.
using System.Collections.Generic;

namespace AndroidHost
{
	internal static class BlankJpeg
	{
		internal static byte[] Bytes
		{
			get
			{
				var b = new List<byte>();
				b.AddRange(new byte[] { 0xFF, 0xD8 });                                     // SOI
				b.AddRange(new byte[] { 0xFF, 0xE0, 0x00, 0x10, 0x4A, 0x46, 0x49, 0x46, 0x00, // APP0 JFIF
					0x01, 0x01, 0x00, 0x00, 0x01, 0x00, 0x01, 0x00, 0x00 });
				b.AddRange(new byte[] { 0xFF, 0xDB, 0x00, 0x43, 0x00 });                   // DQT, table 0
				for (int i = 0; i < 64; i++)
					b.Add(0x01);
				b.AddRange(new byte[] { 0xFF, 0xC0, 0x00, 0x0B, 0x08, 0x00, 0x01, 0x00, 0x01, // SOF0 1x1, 1 component
					0x01, 0x01, 0x11, 0x00 });
				foreach (byte cls in new byte[] { 0x00, 0x10 })                            // DHT DC 0 and AC 0:
				{                                                                            // one 1-bit code, symbol 0
					b.AddRange(new byte[] { 0xFF, 0xC4, 0x00, 0x14, cls, 0x01 });
					for (int i = 0; i < 15; i++)
						b.Add(0x00);
					b.Add(0x00);
				}
				b.AddRange(new byte[] { 0xFF, 0xDA, 0x00, 0x08, 0x01, 0x01, 0x00, 0x00, 0x3F, 0x00 }); // SOS
				b.Add(0x3F);                                                               // DC diff 0, EOB, padding
				b.AddRange(new byte[] { 0xFF, 0xD9 });                                     // EOI
				return b.ToArray();
			}
		}
	}
}
