/*
 * Main runs the app's lifecycle. OnCreate sets up the plugin, viewport, record-store listener,
 * market and login key, shows the boot form, and then loads soft-key and text tables from a
 * resource record. Each frame, OnUpdate runs the form manager, counts down the jingle wait and
 * sets Unity's frame rate. When it catches an exception, it shows dialogs, may log the error into
 * the system save, and either pushes an SpForm or clears all forms, terminating once none remain.
 * RecordStoreResume handles record write errors by disposing resource managers one at a time,
 * retrying the flush, and then reloading the ones it disposed.
 */
namespace main {
	using System;
	using java.io;
	using java.lang;
	using kairo.common.cfg;
	using kairo.unity.form;
	using kairo.unity.io;
	using kairo.unity.net;
	using kairo.unity.ui;
	using kairo.unity.util;
	using native;
	using analytics;
	using market;
	using UnityEngine;
	using form;
	using system.form;
	using Canvas = kairo.unity.ui.Canvas;
	using Graphics = kairo.unity.ui.Graphics;
	
	public class Main : IApplication {

	    /** ジングル曲 */
	    public static kairo.unity.ui.SoundBase jingle_;
	    
	    /** ジングルが設定されてから演奏が始まるまでのウェイト */
	    public static int jingleWait_;
	    
	    /** 起動時間 */
	    public static long appliTime_;
	    
	    /**
	     * MIDLetのコンストラクタ。
	     */
	    public Main () : base()
	    {
	        base.Init (this);
	    }
	    
	    public static Main GetInstance () {
	        // The cast assumes the current application object is a Main; it throws if another
	        // IApplication is current.
	        return (Main) GetCurrentApp ();
	    }

	    /**
	     * Appletが実行された時に呼び出される。
	     */
	    protected override void OnCreate () {
	        base.OnCreate();
	        AppPlugin.Init (kairo.unity.util.Language.Get(), Config.PRINT, Config.BASE64_PUBLIC_KEY);
	        SetViewport (240, 280);
	        RecordStore.SetListener (new RecordStoreResume ());
	        
	        AppData app = AppData.GetInstance ();

	        // アイテム登録
	        Market.CreateInstance ();
	        Market.Setup ();
	        // A key is generated only when the stored key is an empty string, so an existing key
	        // survives restarts.
	        if (system.form.LoginForm.GetKey () == string.Empty) {
	            system.form.LoginForm.SetKey ();
	        }
	        
	        Canvas canvas = Canvas.GetInstance ();
	        canvas.SetBackground (Graphics.GetColorOfRGB (0, 0, 0));
	        FormManager formManager = FormManager.GetInstance ();
	        canvas.SetDisplayCurrent (this);
	        formManager.ChangeCurrentForm (app.frmBoot_, false);
	        
	        JarInflater ji = null;
	        try {
	            string[] text = null;
	            string[][] table = null;
	            // The archive opened here is closed in the finally block, whether or not the
	            // tables load.
	            ji = new JarInflater (RecordStore.ReadRecord (AppData.RS_RESOURCE, AppData.RSRES_XLS));
	            text = StringUtil.LoadStringArray (ji, "softkey.txt");
	            if (text != null) {
	                table = new string [text.Length] [];
	                for (int i = 0; i < table.Length; i++) {
	                    // Each line of softkey.txt becomes one row of tab-separated cells, so the
	                    // table has one row per line.
	                    table [i] = StringUtil.Split (text [i], "\t", false, false, false);
	                }
	                Language.SetSoftLabelTable (table);
	            }
	            text = StringUtil.LoadStringArray (ji, "text.txt");
	            if (text != null) {
	                table = new string [text.Length] [];
	                for (int i = 0; i < table.Length; i++) {
	                    // Literal backslash-n pairs in text.txt are turned into real newlines
	                    // before splitting, so one cell can hold several lines; softkey.txt gets
	                    // no such replacement.
	                    text [i] = StringUtil.Replace (text [i], "\\n", "\n");
	                    table [i] = StringUtil.Split (text [i], "\t", false, false, false);
	                }
	                Language.SetTextTable (table);
	            }

	        } catch (Exception e) {
	            if (Config.PRINT) {
	                Log.Info (e);
	            }
	        } finally {
	            if (ji != null) {
	                ji.Close ();
	            }
	        }
	    }
	    
	    /**
	     * フレーム毎に実行される処理。
	     */
	    protected override void OnUpdate () {
	        AppData app = AppData.GetInstance ();
	        Canvas canvas = Canvas.GetInstance ();
	        FormManager formManager = FormManager.GetInstance ();
	        try {
	            // The rate is reset to 20 every frame and the checks below override it in order.
	            // If the keys for 16 and 1024 are both held, the last override wins and the rate
	            // is 2.
	            formManager.SetTargetFps (20);
	            formManager.Execute ();
	            
	            // ジングルウェイト
	            if (jingle_ != null) {
	                if (jingle_.GetState () == 3 || jingle_.GetState () == 0) {
	                    // The post-decrement means a wait of 20 clears the jingle on the 21st
	                    // frame whose state is 3 or 0, and a wait of 0 clears it on the first.
	                    // Clearing goes through SetJingle(null), which restores the BGM volume.
	                    if (jingleWait_-- <= 0) {
	                        SetJingle (null);
	                    }
	                }
	            }
	            
	            if (Config.FPS_UNLIMITED) {
	                formManager.SetTargetFps (120);
	            }
	            
	            if (Config.DEBUG_FAST) {
	                if (canvas.CheckKeyState (16)) {
	                    formManager.SetTargetFps (400);
	                }
	            }
	            
	            if (Config.DEBUG_SLOW) {
	                if (canvas.CheckKeyState (1024)) {
	                    formManager.SetTargetFps (2);
	                }
	            }
	            
	            // Unity ignores targetFrameRate while vSyncCount is nonzero, so vSync is turned
	            // off first.
	            QualitySettings.vSyncCount = 0;
	            UnityEngine.Application.targetFrameRate = formManager.GetTargetFps ();
	            
	        } catch (NotPermitException e) {
	            // 起動できない
	            Dialog dialog = new Dialog(0, "確認");
	            // A NotPermitException shows its DisplayMessage, removes every form and ends the
	            // app if the form stack is then empty.
	            dialog.SetText (Language.LT ("起動できません。", "") + "<br>" + e.DisplayMessage);
	            dialog.Show ();
	            formManager.RemoveAllForms ();
	            if (formManager.GetFormsNum () == 0) {
	                Terminate ();
	            }
	        
	        } catch (Exception e) {
	            if (Config.PRINT) {
	                Log.Info (e);
	            }
	            
	            bool isSend = false;
	            // This branch runs when no game save is loaded. If the key for bit 2048 is down
	            // after the first dialog, the send path is chosen.
	            if (app.save_ == null) {
	                Dialog dialogInit = new Dialog (0, "ｴﾗｰ");
	                dialogInit.SetText (MyFormBase.LT ("エラーが発生しました。") + "\n100" + (Config.DEBUG ? "\n" + e : ""));
	                dialogInit.Show ();
	                //送信
	                if((canvas.GetKeypadState () & 2048) != 0){
	                    isSend = true;
	                }
	                
	                Dialog dialog = new Dialog (3, "ｴﾗｰ");
	                dialog.SetText ("エラーが発生しました\n問題解決の為にエラー情報を送信して頂けませんか？\n（※個人情報は送信されません）");
	                int retSend = dialog.Show ();
	                // A return of 4 from the three-button dialog appends the stack trace, pushes
	                // SpForm and returns early, which skips the termination check below.
	                if (retSend == 4) {
	                    if (app.sysSave_ != null) {
	                        app.sysSave_.strs [AppData.SYSSAVES_ERROR] += e.StackTrace + "\n";
	                        if (StringEx.Length (app.sysSave_.strs [AppData.SYSSAVES_ERROR]) > 8192) {
	                            // Only the last 8192 characters are kept. For example, a
	                            // 9000-character log is cut from index 808, leaving 8192.
	                            app.sysSave_.strs [AppData.SYSSAVES_ERROR] = StringEx.SubstringJ (app.sysSave_.strs [AppData.SYSSAVES_ERROR], StringEx.Length (app.sysSave_.strs [AppData.SYSSAVES_ERROR]) - 8192);
	                        }
	                    }
	                    formManager.RemoveAllForms ();
	                    formManager.Push (new SpForm(e));
	                    return;
	                }
	            
	            } else {
	                string formName = "";
	                for (int i = 0; i < formManager.GetFormsNum (); i++) {
	                    // The current form stack is listed, one form per line, and stored after
	                    // the exception text to show where the error occurred.
	                    formName += formManager.GetForm (i) + "\n";
	                }
	                app.sysSave_.strs [AppData.SYSSAVES_ERROR] += e + ":" + formName;
	                if (StringEx.Length (app.sysSave_.strs [AppData.SYSSAVES_ERROR]) > 1024) {
	                    // The same tail trim as above is applied with a 1024-character cap.
	                    app.sysSave_.strs [AppData.SYSSAVES_ERROR] = StringEx.SubstringJ (app.sysSave_.strs [AppData.SYSSAVES_ERROR], StringEx.Length (app.sysSave_.strs [AppData.SYSSAVES_ERROR]) - 1024);
	                }
	                try {
	                    // A failed save is swallowed so the error dialog below still appears.
	                    app.SaveSystem ();
	                
	                } catch (Exception) {
	                }
	                Dialog dialog = new Dialog (0, "ｴﾗｰ");
	                dialog.SetText ("エラーが発生しました。" + (Config.DEBUG ? "\n" + e : ""));
	                dialog.Show ();
	                //送信
	                if((canvas.GetKeypadState () & 2048) != 0){
	                    isSend = true;
	                }
	            }
	            
	            //送信
	            if(isSend){
	                // The send path replaces all forms with an SpForm that carries the exception.
	                // Otherwise the stack is emptied and the app terminates.
	                formManager.RemoveAllForms ();
	                formManager.Push (new SpForm(e));
	            } else {
	                formManager.RemoveAllForms ();
	            }
	            if (formManager.GetFormsNum () == 0) {
	                Terminate ();
	            }
	        }
	    }
	    
	    /**
	     * 画面表示。
	     */
	    protected override void OnDraw () {
	        try {
	            FormManager formManager = FormManager.GetInstance ();
	            // Drawing errors are logged even when PRINT is off, and they never stop the app.
	            formManager.OnDraw ();

	        } catch (Exception e) {
	            Log.Info (e);
	        }
	    }
	    
	    /**
	     * 停止から再開する際に呼ばれます。
	     */
	    protected override void OnResume ()
	    {
	        // On resume after the login page was opened, a throwaway LoginForm runs a coroutine on
	        // Main that queries the server with the stored key.
	        if (LoginForm.isOpenLoginPage()) {
                LoginForm form = new LoginForm(-1);
	            Main.GetInstance().StartCoroutine(form.GetUsrObjIdFromSrv(LoginForm.GetKey()));
	        }
	    }
	    
	    /**
	     * フォーカスを失った際に呼ばれます。
	     */
	    protected override void OnSuspend ()
	    {
        AnalyticsTracker.DispatchPageView();
	    }
	    
	    /**
	     * 終了時に呼ばれます。
	     * もうどうしようもない時以外は終了しないで下さいね。
	     *
	     */
	    protected override void OnDestroy () { 
	        AppPlugin.Finish();
	    }
	    
	    /**
	     * ジングルを設定する。
	     * @param sound 音
	     * @param wait 設定してから演奏が始まるまでのウェイト時間。0を指定すれば待たなくなる。
	     */
	    public static void SetJingle (SoundBase sound, int wait = 20) {
	        AppData app = AppData.GetInstance ();
	        SoundPlayer soundPlayer = SoundPlayer.GetInstance();
	        // While a jingle is set, channel 0 is muted. Clearing it restores the BGM level times
	        // 51, so a level of 5 gives a volume of 255.
	        jingle_ = sound;
	        jingleWait_ = wait;
	        if (jingle_ == null) {
	            // ジングル設定なしに戻る
	            soundPlayer.SetVolume (0, app.sysSave_.ints [AppData.SYSSAVEI_BGM_LEVEL] * 51);
	        } else {
	            // ジングル設定あり 
	            soundPlayer.SetVolume (0, 0);
	        }
	    }

	    public static SoundBase GetJingle () {
	        return jingle_;
	    }

	
	    /**
	     * アプリケーションのフォームマネージャーを返します
	     * @return フォームマネージャー
	     */
	    public override FormManagerBase GetFormManager () {
	        return FormManager.GetInstance ();
	    }

	}
	
	public class RecordStoreResume : RecordStoreListener {
	    
	    /// <summary>
	    /// The resource managers are tried in the listed order: game resources, then common
	    /// resources.
	    /// </summary>
	    public bool OnWriteRecordError (DataOutputStream dos, Exception err) {
	        AppData app = AppData.GetInstance ();
	        object[][] resources = new object[][] {
	            new object[]{app.resGame_, new int[] {AppData.RSRES_GAME}},
	            new object[]{app.resCom_, new int[] {AppData.RSRES_COM}}
	        };
	        // reloadCount counts the entries that may have been disposed. A flush that succeeds at
	        // step 0 breaks before the increment, leaving 1. Success at step 1 leaves 2. A loop
	        // that ends without breaking leaves 3, which is clamped back to 2.
	        int reloadCount = 1;
	        try {
	            for (int step = 0; step < resources.Length; step++, reloadCount++) {
	                if (Config.PRINT) {
	                    Log.Info ("書き込み失敗:step-" + step, null);
	                }
	                ResourceManager rm = (ResourceManager) resources [step] [0];
	                if (rm == null) {
	                    continue;
	                }
	                rm.Dispose ();
	                // Garbage is collected after each dispose so the retried flush has the freed
	                // memory.
	                AppData.Gc ();
	                try {
	                    dos.Flush ();
	                    break;
	                
	                } catch (Exception) {
	                    // A failed flush moves on to the next manager; only a failure on the last
	                    // entry returns false. The finally block still reloads the disposed
	                    // resources in that case.
	                    if (step == resources.Length - 1) {
	                        return false;
	                    }
	                }
	            }
	        } finally {
	            if (reloadCount > resources.Length)
	                reloadCount = resources.Length;
	            for (int step = 0; step < reloadCount; step++) {
	                ResourceManager rm = (ResourceManager) resources [step] [0];
	                int[] ids = (int[]) resources [step] [1];
	                if (rm == null) {
	                    continue;
	                }
	                for (int j = 0; j < ids.Length; j++) {
	                    try {
	                        // Each disposed manager reloads its record IDs with argument 3, and a
	                        // failed reload is ignored so the remaining IDs are still tried.
	                        rm.Load (RecordStore.ReadRecord (AppData.RS_RESOURCE, ids [j]), 3);
	                    } catch (Exception) {
	                    }
	                }
	            }
	        }
	        // True is also returned when the loop ends without a flush on the last entry, for
	        // example when every manager is null and nothing was flushed.
	        return true;
	    }
	}
}
