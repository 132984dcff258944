/*
 * Two xUnit tests start a fresh game, tap objects and check SoundManager: one shows the plus and
 * minus gauge buttons move the effect volume one step within zero to MAX_VOLUME while the gauge
 * swaps textures, and the other shows the menu loops its music and each tap plays effect six until
 * sound is turned off.
 */
using Xunit;
using UnityEngine;

public class SoundTests {
	[Fact]
	public void GaugeButtonsMoveTheVolumeOneStepWithinItsRange() {
		Game.Start();
		GameObject plus = Game.Tappable("+", new Vector3(-2, 0, 0));
		plus.AddComponent<GaugeButtonBehaviour>().increaseValue = true;
		GameObject minus = Game.Tappable("-", new Vector3(2, 0, 0));
		minus.AddComponent<GaugeButtonBehaviour>();
		GaugeBehaviour gauge = Game.Tappable("gauge", new Vector3(0, 0, 3)).AddComponent<GaugeBehaviour>();
		// There is one named texture per volume step, zero through MAX_VOLUME inclusive, so the
		// assertions can read which step the gauge shows.
		gauge.gaugeTextures = new Texture2D[SoundManager.MAX_VOLUME + 1];
		for(int i = 0; i <= SoundManager.MAX_VOLUME; i++) gauge.gaugeTextures[i] = new Texture2D(8, 8) { name = "step" + i };
		SoundManager sound = SoundManager.GetInstance();

		Game.Tap(plus);
		Assert.Equal(SoundManager.MAX_VOLUME, sound.GetSfxGlobalVolume());
		Game.Tap(minus);
		Assert.Equal(SoundManager.MAX_VOLUME - 1, sound.GetSfxGlobalVolume());
		Assert.Equal("step" + (SoundManager.MAX_VOLUME - 1), gauge.renderer.material.mainTexture.name);
		// There are MAX_VOLUME+1 taps from MAX_VOLUME-1, more than enough to reach zero, so the
		// extra taps check it stops there.
		for(int i = 0; i <= SoundManager.MAX_VOLUME; i++) Game.Tap(minus);
		Assert.Equal(0, sound.GetSfxGlobalVolume());
		Assert.Equal("step0", gauge.renderer.material.mainTexture.name);
		gauge.IncrementGauge();
		Assert.Equal(1, sound.GetSfxGlobalVolume());
		// The music volume stays at MAX_VOLUME, so the gauge changes only the effect volume.
		Assert.Equal(SoundManager.MAX_VOLUME, sound.GetBGMGlobalVolume());
	}

	[Fact]
	public void MenuPlaysItsMusicAndEachTapPlaysEffect6UntilSoundIsOff() {
		Game.Start();
		GameObject button = Game.Tappable("button", Vector3.zero);
		button.AddComponent<MenuNextBehaviour>();
		MenuController menu = MenuController.GetInstance();
		EngineHost.Frame();
		AudioSource music = SoundManager.GetInstance().GetComponent<AudioSource>();
		Assert.True(music.isPlaying && music.loop);
		// The clip name pads the id to two digits, so id 3 gives "bgm03".
		Assert.Equal("bgm" + SoundSelection.bgmId.ToString("D2"), music.clip.name);
		Game.Tap(button);
		Assert.Equal("sfx06", EngineHost.Played[EngineHost.Played.Count - 1]);
		menu.EnableSound(false);
		EngineHost.Played.Clear();
		Game.Tap(button);
		Assert.Empty(EngineHost.Played);
		Assert.True(music.mute);
		Assert.False(menu.IsSoundEnabled());
	}
}
