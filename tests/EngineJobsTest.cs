/*
 * Drives three engine-side jobs through the scene's commands and checks the results. It covers the
 * sound manager's pooled effect sources and its saved toggles, the material toggler's bump scale,
 * and a currency burst whose particles fly to the coin counter before the counter text changes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundTest : GameTest
{
    [Fact]
    public void EffectsTakeThePooledSourcesInTurnAndTheTogglesAreKept()
    {
        // The named effects take three pooled sources in turn, so the fourth effect wraps round
        // onto SFX 1. The checks expect the unknown name to leave SFX 2 still holding hh_hoop1.
        Run("click SoundManager PlaySFX hh_score1", "click SoundManager PlaySFX hh_hoop1", "click SoundManager PlaySFX hh_hoop2",
            "click SoundManager PlaySFX hh_hoop3", "click SoundManager PlaySFX unknown", "click SoundManager PlaySingleClip crowd");
        Assert.Equal("hh_hoop3", Find<AudioSource>("SFX 1").clip.name);
        Assert.Equal("hh_hoop1", Find<AudioSource>("SFX 2").clip.name);
        Assert.True(Find<AudioSource>("SFX 2").isPlaying);
        Assert.Equal("crowd", Find<AudioSource>("Ambient").clip.name);

        SoundManager sound = Find<SoundManager>("SoundManager");
        // The checks expect this clip on SFX 2, the source that follows SFX 1 in turn, moved to
        // the given point.
        sound.PlaySingleAtPoint("hh_score1", new Vector3(1, 2, 3));
        Assert.Equal(new Vector3(1, 2, 3).ToString(), Find<AudioSource>("SFX 2").transform.position.ToString());

        Run("click SoundManager ToggleMusic true");
        Assert.True(sound.BGM.isPlaying);
        // With effects off, this PlaySFX must leave SFX 3 holding hh_hoop2, so it takes no source.
        Run("click SoundManager ToggleMusic false", "click SoundManager ToggleSoundEffects false", "click SoundManager PlaySFX hh_score1");
        Assert.False(sound.BGM.isPlaying);
        Assert.Equal("hh_hoop2", Find<AudioSource>("SFX 3").clip.name);

        // After quitting and reloading the scene from the test's save folder, both toggles read
        // back as off.
        Run("quit");
        Scene.Load();
        Assert.False(Find<SoundManager>("SoundManager").IsMusicEnabled);
        Assert.False(Find<SoundManager>("SoundManager").IsSoundEffectEnabled);
    }
}

public class MaterialToggleTest : GameTest
{
    [Fact]
    public void ToggleFlipsTheBumpScale()
    {
        // Each toggle sets _BumpScale on every scene material, first to 1 and then back to 0.
        Run("click MaterialToggler Toggle");
        Assert.All(Scene.materials, m => Assert.Equal(1f, m.GetFloat("_BumpScale")));
        Run("click MaterialToggler Toggle");
        Assert.All(Scene.materials, m => Assert.Equal(0f, m.GetFloat("_BumpScale")));
    }
}

public class CurrencyBurstTest : GameTest
{
    [Fact]
    public void BurstFliesItsParticlesToTheCoinCounterAndCountsUp()
    {
        PACurrencySpawner.Instance.SpawnDaily(new Vector3(0, -6, 5), 10, new CurrencyValueCount(3, 1), "coins", 0);
        CurrencyBurst burst = PACurrencySpawner.Instance.GetComponentInChildren<CurrencyBurst>();
        Assert.Equal(3, burst.particles.Count);
        Assert.All(burst.particles, p => Assert.Equal("coin", p.sprite.name));

        // At 0.3 seconds the particles are still in flight and the text is empty. By 0.65 seconds
        // they sit on the counter's canvas position, the text reads 13 and the burst is gone.
        Run("wait 0.3");
        Assert.Equal("", PACurrencySpawner.Instance.coinText.text);
        Run("wait 0.35");
        Assert.Equal("13", PACurrencySpawner.Instance.coinText.text);
        Vector3 counter = PACurrencySpawner.Instance.GetComponent<Canvas>().WorldToCanvas(PACurrencySpawner.Instance.coinCounter.position, Camera.main);
        Assert.All(burst.particles, p => Assert.Equal(counter.ToString(), p.transform.position.ToString()));
        Assert.Null(PACurrencySpawner.Instance.GetComponentInChildren<CurrencyBurst>());

        // A "gems" burst gives its particles no sprite.
        PACurrencySpawner.Instance.SpawnDaily(Vector3.zero, 0, CurrencyValueCount.Single, "gems", 0);
        Assert.Null(PACurrencySpawner.Instance.GetComponentInChildren<CurrencyBurst>().particles[0].sprite);
    }
}
