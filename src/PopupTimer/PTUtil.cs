/*
 * Helpers for the popup: they load the configured popup image and play, loop or stop the
 * configured sound through winmm, and read or set wave output volume. File names and the loop
 * switch are read from PTInit on every call, so changing those settings takes effect on the next
 * call.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using Bradanex.Util;

namespace Bradanex.PopupTimer
{
	public class PTUtil : ComUtil 
	{
		//dwFlags
		private const uint SND_SYNC        = 0x0000;
		private const uint SND_ASYNC       = 0x0001;  // play asynchronously
		private const uint SND_NODEFAULT   = 0x0002;
		private const uint SND_MEMORY      = 0x0004;
		private const uint SND_LOOP        = 0x0008;  // wave data is looped
		private const uint SND_NOSTOP      = 0x0010;
		private const uint SND_NOWAIT      = 0x00002000;
		private const uint SND_ALIAS       = 0x00010000; 
		private const uint SND_ALIAS_ID    = 0x00110000;
		private const uint SND_FILENAME    = 0x00020000; // pszSound is file name
		private const uint SND_RESOURCE    = 0x00040004;
	
		[DllImport("winmm.dll", EntryPoint="PlaySound", SetLastError=true)]
		private static extern bool PlaySound(string pszSound, UIntPtr hmod , uint fdwSound);

		[DllImport("winmm.dll", EntryPoint="waveOutSetVolume", SetLastError=true)]
		private static extern int waveOutSetVolume(int uDeviceID, int dwVolume);

		[DllImport("winmm.dll", EntryPoint="waveOutGetVolume", SetLastError=true)]
		private static extern int waveOutGetVolume(IntPtr device, ref uint volume );

		/// <summary>
		/// Returned by ReadImageFile when the configured image cannot be loaded; it stays null
		/// until a caller assigns it.
		/// </summary>
		public static Bitmap FailBm;
		public static Bitmap ReadImageFile()
		{
			Bitmap bm = null;
			// With no image file configured the result is null, which is different from FailBm.
			if ( PTInit.Popup_ImageFile != string.Empty )
			{
				try
				{
					bm = new Bitmap(PTInit.Popup_ImageFile);
				}
				catch ( Exception e )
				{
					bm = FailBm;
					WriteLog("画像ファイル：" + PTInit.Popup_ImageFile + "\r\n" + e.ToString(), 0);
				}
			}
			return bm;
		}

		public static bool PlaySound()
		{
			bool work = true;
			// Asynchronous, so the call returns while the sound plays; SND_LOOP makes it repeat
			// until StopSound.
			uint flags = SND_FILENAME | SND_ASYNC;
			if ( PTInit.Popup_SoundLoop ) flags |= SND_LOOP;
			// An empty sound setting is passed as a single space rather than an empty string.
			string fileName = (PTInit.Popup_SoundFile == string.Empty) ?" " : PTInit.Popup_SoundFile;
			try
			{
				PlaySound(fileName, System.UIntPtr.Zero , flags );
			}
			catch( Exception e )
			{
				work = false;
				WriteLog("音ファイル：" + PTInit.Popup_SoundFile + "\r\n" + e.ToString(), 0);
			}
			return work;
		}

		public static uint GetVolume()
		{
			uint vol = 0;
			waveOutGetVolume(IntPtr.Zero , ref vol);
			return vol;
		}

		public static void SetVolume(uint vol)
		{
			waveOutSetVolume(0 , (int)vol);
		}

		/// <summary>
		/// Puts the same value in both 16-bit halves, one for each channel; for example 0x1000
		/// becomes 0x10000000 + 0x1000 = 0x10001000.
		/// </summary>
		public static void SetVolume(int vol)
		{
			int v = vol * 65536;
			waveOutSetVolume(0 , v + vol);
		}

		public static void StopSound()
		{
			// A null sound name stops whatever sound is playing, including a looping one.
			PlaySound(null, (UIntPtr)0 , 0 );
		}


	}
}
