// Sustituto de GoogleMobileAds.Api (plugin de anuncios AdMob): vídeos con recompensa sin vídeo. LoadAd lo deja cargado
// al frame siguiente (OnAdLoaded); Show lanza OnAdOpening, OnAdRewarded y OnAdClosed, y no hay otro hasta el próximo LoadAd.
// SinVideos (solo para pruebas; vuelve a false al reiniciar el mundo) es la red sin anuncios: ningún LoadAd se completa.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class Reward : EventArgs
    {
        public string Type = "reward";
        public double Amount = 1;
    }

    public class RewardBasedVideoAd
    {
        internal static RewardBasedVideoAd instancia;
        public static bool SinVideos;
        public static RewardBasedVideoAd Instance => instancia ??= new RewardBasedVideoAd();

        private bool cargado, cargando;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            if (cargado || cargando || SinVideos) return;
            cargando = true;
            Motor.EnSiguienteFrame(() =>
            {
                cargando = false;
                cargado = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded() => cargado;

        public void Show()
        {
            if (!cargado) return;
            cargado = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
