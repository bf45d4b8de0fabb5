using UnityEngine;

namespace TH
{
    /// <summary>
    /// The behaviour the engine runs: it starts the login stage and drives the current stage, the
    /// network and the GUI entities every frame.
    /// </summary>
    public class Game : MonoBehaviour
    {
        private static Game sInstance;

        protected Stage mStage;

        public static Game Instance
        {
            get { return sInstance; }
        }

        public Stage GetStage()
        {
            return mStage;
        }

        /// <summary>
        /// Leaves the current stage before the next one is entered.
        /// </summary>
        public void ChangeStage(Stage stage)
        {
            if (mStage != null)
            {
                mStage.Leave();
            }
            mStage = stage;
            mStage.Enter();
        }

        void Awake()
        {
            sInstance = this;
        }

        void Start()
        {
            ChangeStage(new StageLogin());
        }

        void Update()
        {
            NetworkManager.Instance.Poll();
            mStage.Update(Time.deltaTime);
            GUISystem.Instance.Update(Time.deltaTime);
        }

        void LateUpdate()
        {
            mStage.FrameEnded(Time.deltaTime);
        }

        void OnApplicationQuit()
        {
            mStage.Leave();
        }
    }
}
