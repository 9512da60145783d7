/*
 * Holds one timer request, a spec type plus an "hh:mm:ss" value, and turns it into the wait before
 * the popup. GetInterval reads Val and builds either a plain span or the time until the next
 * occurrence of a clock time. As a side effect it stores the planned time text in PopupTimeStr, so
 * that property is only filled once GetInterval has run on the object. The tests build it with 1
 * for a span and 2 for a clock time.
 */
using System;
using System.Drawing;
using System.Xml;

namespace Bradanex.PopupTimer {
	//*******************************************************************************************************************************
	//■BtnInfo
	internal class BtnInfo{
		//*********************        private      *********************************************************************************
		int				eSpecType;		//	0:非特指定	1:相対時間	2:絶対時刻	3:毎日指定時間
		string			eVal;			//	0:ボタンタグ	1:00:05:00	2:13:30:00	3:08:40:00
		XmlElement		eBtnTag;
		string			ePopupTimeStr;
		Point			eMpt;
		//*********************        コンストラクタ  ***************************************************************************
		internal BtnInfo(int specType){
			eSpecType											= specType;
		}
		//*********************        プロパティ      ***************************************************************************
		internal int SpecType {
			get{ return eSpecType; }
			set{ eSpecType										= value; }
		}
		internal string Val {
			get{ return eVal; }
			set{ eVal											= value; }
		}
		internal XmlElement BtnTag {
			get{ return eBtnTag; }
			set{ eBtnTag										= value; }
		}
        internal string PopupTimeStr {
            get{ return ePopupTimeStr; }
            set{ ePopupTimeStr									= value; }
        }
        internal Point Mpt {
            get{ return eMpt; }
            set{ eMpt											= value; }
        }
		//*********************        public         ****************************************************************************
		internal static TimeSpan GetInterval(BtnInfo bi){
			// Stays zero for any spec type other than span or clock time. That makes the planned
			// time equal to now and labels it 本日.
			TimeSpan	ts										= new TimeSpan(0);
			DateTime	now										= DateTime.Now;
			// Val must split into at least three colon-separated integers. Fewer parts throw
			// IndexOutOfRangeException, non-numeric parts make Convert.ToInt32 throw
			// FormatException, and parts beyond the third are ignored.
			string[]	tStrArr									= bi.Val.Split(new Char[]{':'});
			int			t0										= Convert.ToInt32(tStrArr[0]);
			int			t1										= Convert.ToInt32(tStrArr[1]);
			int			t2										= Convert.ToInt32(tStrArr[2]);
			DateTime	chkDt									= DateTime.MinValue;
			string		tStr;

			if(bi.SpecType					== PTConst.ALARM_SPECTYPE_SPAN) {
				// The first part counts hours with no upper limit: "01:02:03" gives 1 h 2 min 3 s,
				// and "30:00:00" gives a span of 30 hours.
				ts												= new TimeSpan(0, t0, t1, t2);
			}
			else if(bi.SpecType				== PTConst.ALARM_SPECTYPE_TIME) {
				// Here the parts must form a valid time of day, or the DateTime constructor throws
				// ArgumentOutOfRangeException.
				chkDt											= new DateTime(now.Year, now.Month, now.Day, t0, t1, t2);
				// A time equal to or earlier than now moves to tomorrow, so the interval is always
				// above zero and at most 24 hours. At 14:00 with "13:30:00" the target is tomorrow
				// 13:30 and the interval is 23:30:00.
				if(chkDt						<= now) chkDt	= chkDt.AddDays(1);
				ts												= chkDt - now;
			}
			// For a span the target is not yet known, so it becomes now plus the span. The
			// MinValue check tells the two branches apart.
			if(chkDt == DateTime.MinValue) chkDt				= now.Add(ts);
			// Only the day of the month is compared: a 10-minute span started at 23:55 lands on
			// the next day and is labelled 明日.
			tStr												= chkDt.Day != now.Day ? "明日" : "本日";
			bi.PopupTimeStr										= "ポップアップ予定時刻 ： " + tStr + chkDt.ToString("HH:mm:ss");
			return ts;
		}
	}
}
