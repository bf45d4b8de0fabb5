/*
 * Runs the login stage as three loading phases followed by the login screen. Enter shows the
 * loading entity and queues the resource-info bundle. Each Update then polls the shared
 * mLoadingListener; when the current batch completes, it reads the loaded data, queues the next
 * phase between BeginSources and EndSources, and advances mState. Once the scene loads, a
 * platform-specific login entity replaces the loading entity and mState becomes Processing.
 */
using System;
using Bitverse.Unity.Gui;
using UnityEngine;

namespace TH
{
    public class StageLogin : Stage
    {
        /// <summary>
        /// Entered is never assigned here; it is only the zero default that mState holds before
        /// Enter runs, and Update ignores it.
        /// </summary>
        public enum State
        {
            Entered,
            PreLoading,
            LoadingData,
            LoadingScene,
            Processing
        }

        /// <summary>
        /// The three weights add up to 1, giving each phase its slice of the bar; halfway through
        /// LoadingData the bar shows 0.1 + 0.5 * 0.2 = 0.2.
        /// </summary>
        public static float PreLoadingProgressWeight = 0.1f;
        public static float LoadingDataProgressWeight = 0.2f;
        public static float LoadingSceneProgressWeight = 0.7f;

        protected State mState;
        /// <summary>
        /// One listener serves all three phases; ClearSources followed by a new
        /// BeginSources/EndSources pair resets it for each batch.
        /// </summary>
        protected ResourceLoadingListener mLoadingListener;

        public StageLogin()
        {
        }

        public override void Enter()
        {
            // The loading entity is added first because every Update helper calls
            // GetEntity<GUIEntityLoading>() to set progress.
            GUISystem.Instance.AddEntity<GUIEntityLoading>();
            mLoadingListener = new ResourceLoadingListener();
            mLoadingListener.BeginSources();
            PreparePreLoadedData();
            mLoadingListener.EndSources();
            mState = State.PreLoading;
        }

        public override void Leave()
        {
            GUISystem.Instance.RemoveEntity<GUIEntityLoading>();
            GUISystem.Instance.RemoveEntity<GUIEntityLogin>();
            Unload();
        }

        /// <summary>
        /// deltaTime is not read; in Entered or Processing no branch matches and nothing happens.
        /// </summary>
        public override void Update(float deltaTime)
        {
            if (mState == State.PreLoading)
            {
                UpdatePreLoading();
            }
            else if (mState == State.LoadingData)
            {
                UpdateLoadingData();
            }
            else if (mState == State.LoadingScene)
            {
                UpdateLoadingScene();
            }
        }

        protected void UpdatePreLoading()
        {
            // While the batch is still loading only the bar moves; the completed branch runs once
            // because it changes mState.
            if (mLoadingListener.IsCompleted())
            {
                LoadPreLoadedData();
                // Pins the bar at the full pre-load weight, 0.1, before the data phase begins.
                GUISystem.Instance.GetEntity<GUIEntityLoading>().SetProgress(PreLoadingProgressWeight);

                mLoadingListener.ClearSources();
                mLoadingListener.BeginSources();
                PrepareData();
                mLoadingListener.EndSources();
                mState = State.LoadingData;
            }
            else
            {
                // Listener progress is scaled into the first slice, e.g. 0.4 * 0.1 = 0.04.
                GUISystem.Instance.GetEntity<GUIEntityLoading>().SetProgress(mLoadingListener.GetProgress() * PreLoadingProgressWeight);
            }
        }

        protected void UpdateLoadingData()
        {
            if (mLoadingListener.IsCompleted())
            {
                LoadData();
                GUISystem.Instance.GetEntity<GUIEntityLoading>().SetProgress(PreLoadingProgressWeight + LoadingDataProgressWeight);

                mLoadingListener.ClearSources();
                mLoadingListener.BeginSources();
                PrepareScene();
                mLoadingListener.EndSources();
                mState = State.LoadingScene;
            }
            else
            {
                // Data progress lands between 0.1 and 0.3; at 0.25 the bar shows 0.1 + 0.25 * 0.2
                // = 0.15.
                GUISystem.Instance.GetEntity<GUIEntityLoading>().SetProgress(PreLoadingProgressWeight + mLoadingListener.GetProgress() * LoadingDataProgressWeight);
            }
        }

        protected void UpdateLoadingScene()
        {
            if (mLoadingListener.IsCompleted())
            {
                LoadScene();
                GUISystem.Instance.GetEntity<GUIEntityLoading>().SetProgress(PreLoadingProgressWeight + LoadingDataProgressWeight + LoadingSceneProgressWeight);

                mLoadingListener.ClearSources();
				// Web-player builds get GUIEntityLoginWebPlayer and may log in from arguments;
				// every other platform gets GUIEntityLoginStandalone.
				if (Application.platform == RuntimePlatform.WindowsWebPlayer ||
                		Application.platform == RuntimePlatform.OSXWebPlayer)
                {
                    GUIEntityLoginWebPlayer entityLogin = GUISystem.Instance.AddEntity<GUIEntityLoginWebPlayer>();
                    // Auto-login needs both a non-null entity and at least one argument.
                    if (entityLogin != null &&
                        Environment.Instance.GetNumArguments() > 0)
                    {
                        // 如果带参数，那么需要尝试自动登录一次
                        entityLogin.RequestLogin();

                        // 清空参数,下次退出再进来，就需要显示登录界面了。
                        Environment.Instance.ClearArguments();
                    }
                }
                else
                {
                    GUISystem.Instance.AddEntity<GUIEntityLoginStandalone>();
                }
                GUISystem.Instance.RemoveEntity<GUIEntityLoading>();
                mState = State.Processing;
            }
            else
            {
                // At 0.5 listener progress the bar shows 0.3 + 0.5 * 0.7 = 0.65.
                GUISystem.Instance.GetEntity<GUIEntityLoading>().SetProgress(PreLoadingProgressWeight + LoadingDataProgressWeight + mLoadingListener.GetProgress() * LoadingSceneProgressWeight);
            }
        }

        /// <summary>
        /// Queues the resource-info bundle only when infos are not loaded yet; LoadPreLoadedData
        /// tests the same condition, so the two stay paired.
        /// </summary>
        protected void PreparePreLoadedData()
        {
            if (!ResourceManager.Instance.IsResourceInfosLoaded())
            {
                ResourceManager.Instance.LoadResourceInfos("GameDataList.unity3d");
            }
        }

        protected void LoadPreLoadedData()
        {
            if (!ResourceManager.Instance.IsResourceInfosLoaded())
            {
                ResourceLoader infosRes = ResourceManager.Instance.Retrieve("GameDataList.unity3d");
                ResourceManager.Instance.ReadResourceInfos(((TextAsset) infosRes.GetDataStream().Load("GameDataList", typeof(TextAsset))).text);
                ResourceManager.Instance.Unload("GameDataList.unity3d", true);
            }
        }

        /// <summary>
        /// Each manager is checked separately, so only bundles for data not yet loaded are
        /// requested.
        /// </summary>
        protected void PrepareData()
        {
            if (!ServerDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("ServerInfo.unity3d");
            }

            if (!TextDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("Text.unity3d");
            }

            if (!MusicDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("MusicData.unity3d");
            }
        }

        protected void LoadData()
        {
            if (!ServerDataManager.Instance.IsLoaded())
            {
                // Calls Load again, not Retrieve as LoadPreLoadedData does, to get the loader for
                // the bundle requested in PrepareData.
                ResourceLoader serverInfoRes = ResourceManager.Instance.Load("ServerInfo.unity3d");
                ServerDataManager.Instance.Load(((TextAsset) serverInfoRes.GetDataStream().Load("ServerInfo", typeof(TextAsset))).text);
                ResourceManager.Instance.Unload("ServerInfo.unity3d", true);
            }

            if (!TextDataManager.Instance.IsLoaded())
            {
                ResourceLoader txtRes = ResourceManager.Instance.Load("Text.unity3d");
                TextDataManager.Instance.Load(((TextAsset)txtRes.GetDataStream().Load("Text", typeof (TextAsset))).text);
                ResourceManager.Instance.Unload("Text.unity3d", true);
            }

            if (!MusicDataManager.Instance.IsLoaded())
            {
                ResourceLoader musicDataRes = ResourceManager.Instance.Load("MusicData.unity3d");
                MusicDataManager.Instance.Load(((TextAsset) musicDataRes.GetDataStream().Load("MusicData", typeof(TextAsset))).text);
                ResourceManager.Instance.Unload("MusicData.unity3d", true);
            }
        }

        protected void PrepareScene()
        {
            // Requested unconditionally; Unload releases this bundle when the stage is left.
            ResourceManager.Instance.Load("THSceneLogin.unity3d");
        }

        protected void LoadScene()
        {
            // If the level can't be loaded this does nothing, yet UpdateLoadingScene still adds
            // the login entity and moves to Processing.
            if (Application.CanStreamedLevelBeLoaded("THSceneLogin"))
            {
                Application.LoadLevel("THSceneLogin");
            }
        }

        protected void Unload()
        {
            // Releases the scene bundle by name, then untouched resources, then Unity's
            // unreferenced assets, in that order.
            ResourceManager.Instance.Unload("THSceneLogin.unity3d", true);
            ResourceManager.Instance.UnloadUntouchedResources(true);
            Resources.UnloadUnusedAssets();
        }
    }
}
