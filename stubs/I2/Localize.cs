// Stand-in for the I2 Localization plug-in: Localize, which puts a term's text on the UILabel beside it.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
	public class Localize : MonoBehaviour
	{
		static List<Localize> live = new List<Localize>();
		string mTerm;

		public string Term
		{
			get { return mTerm; }
			set
			{
				mTerm = value;
				OnLocalize();
			}
		}

		void Start()
		{
			if (mTerm != null) OnLocalize();
		}

		public void OnLocalize()
		{
			if (!live.Contains(this)) live.Add(this);
			UILabel label = GetComponent<UILabel>();
			if (label != null) label.text = LocalizationManager.GetTermTranslation(mTerm) ?? mTerm;
		}

		// After a language change: every live component with a term shows it again.
		internal static void LocalizeAll()
		{
			live.RemoveAll(l => l == null);
			foreach (Localize l in live.ToArray()) l.OnLocalize();
		}
	}
}
