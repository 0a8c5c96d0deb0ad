/*
 * Drives the per-frame form loop at a target of 20 fps by hooking the base class's update and draw
 * steps. Before each update it compares the top form with last frame's; a sub form of type 0 that
 * stays on top while its character index changes gets a wait of 5. After update and draw it stores
 * elapsed times in PrintForm.
 */
using UnityEngine;
using java.lang;
using kairo.unity.form;
using game;
using main;

namespace form {
	public class FormManager : FormManagerBase {
		private static FormManager instance_ = null;
		private long subTime_;
		private int lastTopFormId_;
		private int lastTopFormType_;
		private int lastTopFormChara_;
		public int loopCounter_;
		internal long beginUpdateTime_;
		internal long beginDrawTime_;
		public long frameMillSecond_;

		internal FormManager() {
			base.SetTargetFps(20);
			// -1 never matches a real id or type, so the first frame is never treated as a repeat.
			this.lastTopFormId_ = -1;
			this.lastTopFormType_ = -1;
		}

		/**
			instance取得.
		 */
		public static FormManager GetInstance(){
			if (instance_ == null) {
				instance_ = new FormManager();
			}
			return instance_;
		}

		public override void Resume(){
			base.Resume();
		}


		protected override void PreUpdate() {
			base.PreUpdate();
			FormBase top = this.GetTopForm();
			if (top.GetId() == AppData.FORMID_SUB) {
				SubForm form = (SubForm) top;
				// Example: type 0 on top last frame with character 2, now character 3, so the wait
				// is set.
				if(top.GetId() == this.lastTopFormId_ 
				   && form.type_ == 0 
				   && form.type_ == this.lastTopFormType_
				   && form.humanCharaIndex_ != this.lastTopFormChara_){
					// SNS画面のキャラ着せ替え中に必要なスリープを入れる.
					form.wait_ = 5;
				}
				// These are only refreshed while a sub form is on top.
				this.lastTopFormType_ = form.type_;
				this.lastTopFormChara_ = form.humanCharaIndex_;
			}
			this.lastTopFormId_ = top.GetId();
			this.beginUpdateTime_ = JSystem.CurrentTimeMillis();
		}

		protected override void Updated(){
			AppData core          = AppData.GetInstance();
			Player  player        = core.player_;
			if(player == null){
			} else {
				player.RealTimeProcess();
			}
			PrintForm.updateMSec_ = JSystem.CurrentTimeMillis() - this.beginUpdateTime_;
			core.PlaySeFinal();
			// Wraps to 0 when the count reaches int.MaxValue, so it never overflows or goes
			// negative.
			this.loopCounter_ = (this.loopCounter_ + 1)%int.MaxValue;
			base.Updated();
		}

		protected override void PreDraw(){
			base.PreDraw();
			this.beginDrawTime_ = JSystem.CurrentTimeMillis();
		}


		protected override void Drawn(){
			base.Drawn();
			PrintForm.drawMSec_ = JSystem.CurrentTimeMillis() - this.beginDrawTime_;
		}

	}
}
