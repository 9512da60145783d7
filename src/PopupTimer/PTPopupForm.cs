/*
 * Shows a borderless topmost popup and, depending on PTInit settings, launches a program, animates
 * an image, beeps or plays a sound with a rising volume. The constructor prepares the bitmap,
 * window position and one Thread per enabled task. Popup then starts those threads and pumps
 * messages with Application.DoEvents until each has started and then ended, so that the workers'
 * Invoke calls can run on the calling UI thread. The image, beep and sound threads wait on
 * eEscKeyWasPushed once their work is done. Escape, closing the form or ClosePopup sets that
 * shared flag, and Popup then returns.
 */
#define WRITELOG
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Bradanex.Util;

namespace Bradanex.PopupTimer {
	//*******************************************************************************************************************************
	//■PTPopupForm
	public partial class PTPopupForm : Form{
		//*********************        定数（基底クラスの定数は除く）***********************************************************
		private const int 	UNIT_MSEC_GRAD			= 20;
		private const int 	UNIT_MSEC_GRAYIN		= 50;
		/// <summary>
		/// Milliseconds between volume steps when the sound volume is ramped up.
		/// </summary>
		private const int 	UNIT_MSEC_GRADS			= 50;
		private const int 	UNIT_MSEC_WAIT			= 10;	//	ワーカースレッドの待ち間隔（メッセージはPopupを呼んだUIスレッドだけが処理する）
		//*********************        private         **************************************************************************
		Bitmap				ePopupBm;

		/// <summary>
		/// eSx/eSy is the top-left corner on screen that puts the bitmap's centre on the configured
		/// point.
		/// </summary>
		float				eSx;
		float				eSy;
		/// <summary>
		/// Half the bitmap's width and height, so that eSx + eCx and eSy + eCy give the centre
		/// point.
		/// </summary>
		float				eCx;
		float				eCy;

		int					eLoopGradCnt;
		int					eLoopGrayInCnt;
		float				eUnitGradW;
		float				eUnitGradH;
		float				eUnitGrayInP;
		RectangleF			eDispRect;

		/// <summary>
		/// The volume read before playback, which SoundOpe writes back when it finishes.
		/// </summary>
		uint				eCurrentVol;
		/// <summary>
		/// The volume set when playback starts. This is the full configured volume when there is no
		/// ramp, and the minimum volume when there is one.
		/// </summary>
		int					eSoundVol;
		int					eLoopGradSCnt;
		float				eUnitVol;

		Thread				eAppThread;
		Thread				eImageThread;
		Thread				eBeepThread;
		Thread				eSoundThread;
		Thread				eSoundVolThread;

        /// <summary>
        /// Set when there is neither an image nor text, so Popup doesn't start the image thread.
        /// </summary>
        bool				eNotUseImage;
		/// <summary>
		/// Stop flag written on the UI thread and polled by the worker threads' loops.
		/// </summary>
		bool				eEscKeyWasPushed;

		/// <summary>
		/// A single row of pitch and length values for ComUtil.Beeps.
		/// </summary>
		int		[,]			eBeepSet				= new int[1,2];

		private System.ComponentModel.Container components = null;
		//*********************        コンストラクタ  ***************************************************************************
		public PTPopupForm(){
			InitializeComponent();

			// Image setup runs before sound setup. With no image, SetSoundInit moves the window
			// off screen.
			if(PTInit.Popup_UseApp									) SetAppInit();
			if(PTInit.Popup_UseImage								) SetImageInit();
			if(PTInit.Popup_UseSound								) SetSoundInit();
		}
		//*********************        Dispose         ***************************************************************************
		protected override void Dispose( bool disposing ){
            if( disposing && components != null )components.Dispose();
            base.Dispose( disposing );
		}
        
		private void InitializeComponent(){
			this.AutoScaleBaseSize 	= new System.Drawing.Size(5, 12 );
			this.ClientSize 		= new System.Drawing.Size(150, 100);
			this.FormBorderStyle 	= FormBorderStyle.None;
			this.Name 				= "PTPopupForm";
			this.ShowInTaskbar 		= false;
			this.StartPosition 		= FormStartPosition.Manual;
			this.Text 				= "PTPopupForm";
			this.TopMost 			= true;
			this.KeyDown			+= new System.Windows.Forms.KeyEventHandler(this.PTPopupForm_KeyDown);
			this.Closed 			+= new System.EventHandler(this.PTPopupForm_Closed);
			this.AutoScale 			= false;

		}
		/// <summary>
		/// Escape ends the waiting loops of the workers.
		/// </summary>
		private void PTPopupForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e){
			if(e.KeyCode				== Keys.Escape		)	eEscKeyWasPushed = true;
		}
		/// <summary>
		/// Closing the form also ends the workers, so Popup can return.
		/// </summary>
		private void PTPopupForm_Closed(object sender, System.EventArgs e){
			eEscKeyWasPushed			= true;
		}
		//*********************        protected       ***************************************************************************
		protected override void OnPaint(PaintEventArgs e){
			// The whole bitmap is scaled into eDispRect, which keeps pace with the window size
			// during enlargement.
			if(ePopupBm != null							) e.Graphics.DrawImage(ePopupBm, eDispRect);
			else															base.OnPaint(e);
		}
		//*********************        public         ****************************************************************************
		public void Popup(){
			// The form is shown before any thread starts, because the workers Invoke on it.
			this.Show();
			this.Activate();

			// AppOpe shows its error box through this form on this thread, so the form is shown
			// first and kept until AppOpe ends (it may end before the waits below begin).
			if(PTInit.Popup_UseApp			) eAppThread.Start();

			if(PTInit.Popup_UseImage && !eNotUseImage	) eImageThread.Start();

			if(	PTInit.Popup_UseSound ){
				if(PTInit.Popup_SoundType		== PTConst.POPUP_SOUND_BEEP	) eBeepThread.Start();
				else if(PTInit.Popup_SoundType	== PTConst.POPUP_SOUND_FILE	) eSoundThread.Start();
			}

			// DoEvents keeps paint, key and Invoke messages running while Popup waits for each
			// created thread to become alive.
			if(eImageThread	!= null						) while(!eImageThread.IsAlive) Application.DoEvents();
			if(eBeepThread	!= null						) while(!eBeepThread.IsAlive) Application.DoEvents();
			if(eSoundThread	!= null						) while(!eSoundThread.IsAlive) Application.DoEvents();

			// Then Popup waits for each thread to end. The image, beep and sound threads end only
			// after the stop flag is set.
			if(eAppThread	!= null						) while(eAppThread.IsAlive) Application.DoEvents();
			if(eImageThread	!= null						) while(eImageThread.IsAlive) Application.DoEvents();
			if(eBeepThread	!= null						) while(eBeepThread.IsAlive) Application.DoEvents();
			if(eSoundThread	!= null						) while(eSoundThread.IsAlive) Application.DoEvents();
		}
		public void ClosePopup(){
			// Only sets the stop flag. The app thread is left to finish on its own.
			if((eImageThread != null && eImageThread.IsAlive) ||(eBeepThread != null && eBeepThread.IsAlive) ||(eSoundThread != null && eSoundThread.IsAlive))	eEscKeyWasPushed = true;
		}
        private void SetOpacity(double opc){
			this.Opacity				= opc;
        }
		private void SetAppInit(){
			eAppThread					= new Thread(new ThreadStart(AppOpe));
		}
		private void SetImageInit(){
			// If no image is read, DrawTextOnImage may still build a bitmap from the text, so
			// ePopupBm stays null only when there is neither.
			ePopupBm					= PTUtil.ReadImageFile();
			DrawTextOnImage();

			if(ePopupBm					== null){
				eNotUseImage			= true;
				// Moves the window off screen by its own size.
				this.Left				= -this.Width;
				this.Top				= -this.Height;
			}
			else{
				CalculatePopupPos();
				SetPopupStart();
				// A sudden display has no steps. The other types repaint on every resize.
				if(PTInit.Popup_DispType	!= PTConst.POPUP_DISPTYPE_SUD	){
					this.SetStyle(ControlStyles.ResizeRedraw, true);
					SetDispLoopCount();
				}
				eImageThread			= new Thread(new ThreadStart(ImageOpe));
			}
		}
		private void DrawTextOnImage(){
			// Without text the bitmap is left as it is.
			if(PTInit.Popup_Text		== string.Empty			) return;

			SolidBrush backBrush		= new SolidBrush(PTInit.Popup_TextBackColor);
			SolidBrush foreBrush		= new SolidBrush(PTInit.Popup_TextForeColor);
			string strOnImg				= ComUtil.ACodeToNewLineCode(PTInit.Popup_Text);
			Graphics myGraphics;

			// Text only: the bitmap is sized to the measured text and filled with the background
			// colour.
			if(ePopupBm					== null	){
				myGraphics				= this.CreateGraphics();

				SizeF sizeF				= myGraphics.MeasureString(strOnImg, PTInit.Popup_TextFont);
				int w					= (int)sizeF.Width;
				int h					= (int)sizeF.Height;

				myGraphics.Dispose();
			
				Bitmap bm				= new Bitmap(w, h);
				myGraphics				= Graphics.FromImage(bm);

				myGraphics.FillRectangle(	backBrush, 0, 0, w, h);
				myGraphics.DrawString(		strOnImg, PTInit.Popup_TextFont, foreBrush, 0, 0);
				myGraphics.Dispose();
				ePopupBm				= bm;
			}
			else {
				// Graphics.FromImage throws for indexed-pixel images. The catch then copies the
				// image into a new bitmap of the same size and draws on that.
				try{
					myGraphics			= Graphics.FromImage(ePopupBm);
				}
				catch{
					Bitmap tBm			= new Bitmap(ePopupBm.Width, ePopupBm.Height);
					myGraphics			= Graphics.FromImage(tBm);
					Rectangle recBm		= new Rectangle(0, 0, tBm.Width, tBm.Height);
					myGraphics.DrawImage(ePopupBm, recBm);
					ePopupBm			= tBm;
				}
				// The text goes at the top-left corner over a filled box of its measured size.
				SizeF sizeF				= myGraphics.MeasureString(strOnImg, PTInit.Popup_TextFont);
				int w					= (int)sizeF.Width;
				int h					= (int)sizeF.Height;

				myGraphics.FillRectangle(	backBrush, 0, 0, w, h);
				myGraphics.DrawString(		strOnImg, PTInit.Popup_TextFont, foreBrush, 0, 0);
				myGraphics.Dispose();
			}
			backBrush.Dispose();
			foreBrush.Dispose();
		}
		private void CalculatePopupPos(){
			if(ePopupBm					== null	) return;
			eCx							= ePopupBm.Width/2f;
			eCy							= ePopupBm.Height/2f;

			// Panel coordinates are scaled to screen coordinates by the screen size over the panel
			// size.
			float						x	= (float)PTInit.Popup_ImagePosX	* PTConst.SCREEN_W / PTConst.POPUP_SET_PANEL_W;
			float						y	= (float)PTInit.Popup_ImagePosY	* PTConst.SCREEN_H / PTConst.POPUP_SET_PANEL_H;
			// For example, a 200x100 bitmap centred on (500,300) gets a top-left corner of
			// (400,250).
			eSx							= x - eCx;
			eSy							= y - eCy;
		}
		private void SetPopupStart(){
			// The window is placed before Popup shows it; eDispRect is the part OnPaint fills.
			if(PTInit.Popup_DispType		== PTConst.POPUP_DISPTYPE_GRAD	){
				// Starts with no size at the centre point, and GraduallyEnlarge grows it from there.
				eDispRect				= new RectangleF(0, 0, 0, 0);
				this.Bounds				= new Rectangle((int)(eSx + eCx), (int)(eSy + eCy), 0, 0);
			}
			else{
				eDispRect				= new RectangleF(0, 0, ePopupBm.Width, ePopupBm.Height);
				this.Bounds				= new Rectangle((int)eSx, (int)eSy, ePopupBm.Width, ePopupBm.Height);
				// Starts transparent, and GraduallyClearly raises the opacity.
				if(PTInit.Popup_DispType	== PTConst.POPUP_DISPTYPE_GRAYIN	) SetOpacity(0);
			}
		}
		private void SetDispLoopCount(){
			if(ePopupBm					== null	) return;

			if(PTInit.Popup_DispType	== PTConst.POPUP_DISPTYPE_GRAD) 	{
				// For example, 2 seconds gives 100 steps of 20 ms, and a 400-pixel-wide bitmap
				// grows 4 pixels per step.
				eLoopGradCnt			= PTInit.Popup_ImageSec * 1000 / UNIT_MSEC_GRAD;
				eUnitGradW				= (float)ePopupBm.Width	/ eLoopGradCnt;
				eUnitGradH				= (float)ePopupBm.Height/ eLoopGradCnt;
			}
			else if(PTInit.Popup_DispType	== PTConst.POPUP_DISPTYPE_GRAYIN) 	{
				// For example, 1 second gives 20 steps, and the opacity rises by 0.05 each time.
				eLoopGrayInCnt			= PTInit.Popup_ImageSec * 1000 / UNIT_MSEC_GRAYIN;
				eUnitGrayInP			= 1	/ (float)eLoopGrayInCnt;
			}
		}
		private void SetSoundInit(){
			if(PTInit.Popup_SoundType		== PTConst.POPUP_SOUND_BEEP	){
				eBeepSet[0, 0]			= PTInit.Popup_BeepPitch;
				// The length setting is multiplied by 100 before it is passed to ComUtil.Beeps.
				eBeepSet[0, 1]			= PTInit.Popup_BeepLen*100;
				eBeepThread				= new Thread(new ThreadStart(BeepOpe));
			}
			else if(PTInit.Popup_SoundType	== PTConst.POPUP_SOUND_FILE	){
				SetPlayLoopCount();
				eSoundThread			= new Thread(new ThreadStart(SoundOpe));
			}
			// A sound-only popup keeps its form, at zero size and off screen, so that Invoke and
			// Activate still have a window to use.
			if(!PTInit.Popup_UseImage						) this.Bounds = new Rectangle(-100, -100, 0, 0);
		}
		private void SetPlayLoopCount(){
			// With no ramp time the sound plays at the full configured volume from the start.
			if(PTInit.Popup_SoundSec 		== 0	) eSoundVol				= PTInit.Popup_SoundVol;
			else{
				// Number of 50 ms volume steps; 4 seconds gives 80, each adding one 80th of the
				// volume.
				eLoopGradSCnt				= PTInit.Popup_SoundSec * 1000 / UNIT_MSEC_GRADS;
				eUnitVol					= (float)PTInit.Popup_SoundVol	/ eLoopGradSCnt;
				eSoundVolThread				= new Thread(new ThreadStart(SoundVolOpe));
				eSoundVol					= PTConst.POPUP_SOUND_VOL_MIN;
			}
		}
		//*********************        thread         ****************************************************************************
		private void AppOpe(){
			try{
				// Runs the configured file with its parameters. Failures are logged and reported.
				System.Diagnostics.Process.Start(PTInit.Popup_AppFile, PTInit.Popup_AppParam);
			}
			catch(Exception e){
				ComUtil.WriteLog("アプリケーション実行ファイル(または開くファイル)：" + PTInit.Popup_AppFile + "\r\n" + e.ToString(), 0);

				// A fixed error beep sounds before the message box.
				int[,] beepSet			= new int[1,2];
				beepSet[0, 0]			= 2000;
				beepSet[0, 1]			= 100;
				ComUtil.Beeps(beepSet);
				// The box is shown on the UI thread, which Popup's DoEvents loop keeps serving.
				this.Invoke((MethodInvoker)delegate{ MessageBox.Show("指定されたアプリケーションが実行できませんでした。", "アプリケーション実行", MessageBoxButtons.OK, MessageBoxIcon.Error); });
			}
		}
		private void ImageOpe(){
			// Once the animation ends, the thread waits for the stop flag, so the popup stays
			// until it is dismissed.
			if(PTInit.Popup_DispType		== PTConst.POPUP_DISPTYPE_GRAD	) GraduallyEnlarge();
			else if(PTInit.Popup_DispType	== PTConst.POPUP_DISPTYPE_GRAYIN	) GraduallyClearly();

			while(!eEscKeyWasPushed) Thread.Sleep(UNIT_MSEC_WAIT);
		}
		private void GraduallyEnlarge(){
			for(int i = 1; i <= eLoopGradCnt; i++){
				Thread.Sleep(UNIT_MSEC_GRAD);
				// Width and height grow by one step around the same centre, up to the whole bitmap
				// at the last step.
				float w					= eUnitGradW * i;
				float h					= eUnitGradH * i;
				eDispRect				= new RectangleF(0, 0, w, h);
				// The window itself is changed on the thread that shows it.
				this.Invoke((MethodInvoker)delegate{
					// For example, a size of 100x50 around centre (500,300) gives bounds of
					// (450,275,100,50).
					this.Bounds			= Rectangle.Round(new RectangleF(eSx + eCx - w/2, eSy + eCy - h/2, w, h));
					this.Refresh();
					this.Activate();
				});
				// Escape ends the growth early and leaves the current size.
				if(eEscKeyWasPushed				) return;
			}
		}
		private void GraduallyClearly(){
			for(int i = 1; i <= eLoopGrayInCnt; i++){
				Thread.Sleep(UNIT_MSEC_GRAYIN);
				this.Invoke((MethodInvoker)delegate{
					// On the last step the opacity is steps times 1/steps, so it reaches 1.
					this.Opacity		= eUnitGrayInP * i;
					this.Refresh();
					this.Activate();
				});
				// Escape stops the fade early at the current opacity.
				if(eEscKeyWasPushed				) return;
			}
		}
		private void BeepOpe(){
			// The beep plays first, then the thread waits for the stop flag.
			ComUtil.Beeps(eBeepSet);
			while(!eEscKeyWasPushed) Thread.Sleep(UNIT_MSEC_WAIT);
		}
		private void SoundOpe(){
			eCurrentVol					= PTUtil.GetVolume();
			PTUtil.SetVolume(eSoundVol);
			// If playback fails, the configured beep plays instead, and the volume is still
			// restored afterwards.
			if(PTUtil.PlaySound()	) {
				if(PTInit.Popup_SoundSec 	!= 0			) eSoundVolThread.Start();
				while(!eEscKeyWasPushed) {
					// While looping, the form is reactivated every 10 ms.
					if(PTInit.Popup_SoundLoop		) this.Invoke(new MethodInvoker(this.Activate));
            		Thread.Sleep(UNIT_MSEC_WAIT);
				}			
				// Only looping playback is stopped here.
				if(PTInit.Popup_SoundLoop		) PTUtil.StopSound();
				// The ramp is let end first, so it can't set a ramp volume after the restore below.
				if(PTInit.Popup_SoundSec 	!= 0			) eSoundVolThread.Join();
			}
			else				{
				eBeepSet[0, 0]			= PTInit.Popup_BeepPitch;
				eBeepSet[0, 1]			= PTInit.Popup_BeepLen*100;
				BeepOpe();
			}
			PTUtil.SetVolume(eCurrentVol);
		}
		private void SoundVolOpe(){
			for(int i = 0; i < eLoopGradSCnt; i++){
				Thread.Sleep(UNIT_MSEC_GRADS);
				// The ramp rises one step each time, up to the full volume at the last step.
				PTUtil.SetVolume((int)Math.Round(eUnitVol * (i + 1)));
				// The stop flag ends the ramp early, and SoundOpe's Join then returns.
				if(eEscKeyWasPushed			) return;
			}
		}
	}
}
