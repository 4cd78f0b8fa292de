/*
 * Disposable splash screen contract with show and hide, a progress percentage, and text written or
 * cleared per slot index.
 */
using System;


namespace Telbezo.Palplus.Base {
	public interface ISplashScreen : IDisposable {
		void Show();

		void Hide();

		int ProgressPercent {
			get;
			set;
		}

		void Write(int slotIndex, string text);

		void Clear(int slotIndex);

		void Clear();
	}
}
