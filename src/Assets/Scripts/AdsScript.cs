/*
 * Keeps one ad object alive across scene loads and loads a rewarded video at start. A new video is
 * requested whenever one closes. When the viewer earns the reward, the reward goes to the button
 * that asked for it. Callers pass a reward type to ShowRewardBasedVideo, and the rewarded event
 * later uses that stored type to find the matching controller in the scene and call its grant
 * method. If no video is loaded, the show call does nothing, but the type is still stored.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsScript : MonoBehaviour
{
    private static GameObject _instantiate; //Para el patron singleton

    private string idApp = "ca-app-pub-lastdayjumper";
    private string idVideoRecompensa = "ca-app-pub-lastdayjumper/video";

    private RewardBasedVideoAd rewardBasedVideo;
    private int tipoRecompensa; //1 revivir, 2 monedas x2 del level complete, 3 monedas de la tienda

    private void Awake()
    {
        // The first copy to wake keeps itself and survives scene changes. Any later copy, such as
        // one placed again in a reloaded scene, destroys its own GameObject.
        if (_instantiate == null)
        {
            _instantiate = this.gameObject;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    void Start()
    {
        MobileAds.Initialize(idApp);

        rewardBasedVideo = RewardBasedVideoAd.Instance;
        // The handlers belong to the shared RewardBasedVideoAd instance, so they fire for
        // whichever video this object later shows.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;

        RequestRewardBasedVideo();
    }

    public bool RewardedVideoCargado()
    {
        return rewardBasedVideo != null && rewardBasedVideo.IsLoaded();
    }

    public void RequestRewardBasedVideo()
    {
        //Solo pide otro si no hay uno cargado
        if (rewardBasedVideo != null && !rewardBasedVideo.IsLoaded())
        {
            AdRequest request = new AdRequest.Builder().Build();
            rewardBasedVideo.LoadAd(request, idVideoRecompensa);
        }
    }

    public void ShowRewardBasedVideo(int tipo)
    {
        // The type is stored before showing because the rewarded handler runs later and reads it
        // to pick the controller. The type stays set until the next call, even when no video was
        // shown.
        tipoRecompensa = tipo;

        if (RewardedVideoCargado())
        {
            rewardBasedVideo.Show();
        }
    }

    //Da la recompensa segun quien ha pedido el video
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // Each branch also needs its controller in the scene at reward time. If the controller is
        // missing, or the type is not 1, 2 or 3, the reward is dropped without notice.
        if (tipoRecompensa == 1 && FindObjectOfType(typeof(BotonContinuarVideoController)))
        {
            ((BotonContinuarVideoController)FindObjectOfType(typeof(BotonContinuarVideoController))).RevivirConPubli();
        }
        else if (tipoRecompensa == 2 && FindObjectOfType(typeof(BotonVideoMonedasX2Controller)))
        {
            ((BotonVideoMonedasX2Controller)FindObjectOfType(typeof(BotonVideoMonedasX2Controller))).RecompensaX2Video();
        }
        else if (tipoRecompensa == 3 && FindObjectOfType(typeof(BotonTiendaMonedasPubli)))
        {
            ((BotonTiendaMonedasPubli)FindObjectOfType(typeof(BotonTiendaMonedasPubli))).AsignarMonedasPubli();
        }
    }

    //Al cerrar el video se carga el siguiente
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        RequestRewardBasedVideo();
    }
}
