/*
 * Plays the intro cut and loads the play scene once its animation reaches the finish state, or on
 * a click if the intro has been watched before. The load coroutine marks the intro as watched and
 * saves, so later runs can skip the intro with a click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIAwakenScene : MonoBehaviour
{
    Animator m_animator;

    bool isLoading = false;

    private void Awake()
    {
        m_animator = GetComponent<Animator>();
    }

    // Use this for initialization
    void Start ()
    {
        BlSingleton<TZAct>.Instance.Initialize();
        AppsFlyer.trackEvent("event_first_launch", "event_first_launch");
        BlSoundManager.Instance.Play(BlAudioSource.Type.BGM, "intro_cut(-4d).wav",
                               1, false, 1.0f);
    }
	
	// Update is called once per frame
	void Update ()
    {
        if ( m_animator.GetCurrentAnimatorStateInfo( 0 ).IsName( "Base Layer.Finish State" ) || ( Input.GetMouseButtonDown( 0 ) && BlSingleton<GameSaveDataManager>.Instance.awaken.introSceneWatch ) )
        {
            // isLoading is set in the coroutine's first step, which runs before StartCoroutine
            // returns, so later frames cannot start a second load.
            if( isLoading == false )
            {
                BlSingleton<ZombieMemoryPoolManagerNew>.Instance.PrefabPrepareForStage((int)BlSingleton<GameSaveDataManager>.Instance.stage.currentTier);

                StartCoroutine( LoadScenePlay() );
            }
        }
    }

    IEnumerator LoadScenePlay()
    {
        isLoading = true;
        BlSingleton<GameSaveDataManager>.Instance.awaken.introSceneWatch = true;
        BlSingleton<GameSaveDataManager>.Instance.FileSave();


        // The battle statistics tier is set to 1 before the play scene loads.
        BlSingleton<StatisticsDataManager>.Instance.battleSceneStatistics.SetTier( 1 );
        UIInGameLoadingController.Show();

        AsyncOperation async = SceneManager.LoadSceneAsync( "ScenePlay" );

        // The loading view stays up until the async load completes.
        yield return async;

        UIInGameLoadingController.Hide();

        isLoading = false;
    }
}
