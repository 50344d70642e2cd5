/*
 * Tests the sound manager. It turns the old AudioLevel setting into effect and music levels, plays
 * clips once, at random or looped on a given source, and plays music in track order on its own
 * source. Its level setters clamp what they apply but save what they are given. Build replaces the
 * scene's manager with one added to an inactive object, so the preference and the fields are in
 * place before it wakes.
 */
using UnityEngine;
using Xunit;

public class SoundTests
{
	static AudioSource Music { get { return SoundManager.Instance.musicSource; } }

	/// <summary>A scene whose SoundManager wakes with the given old AudioLevel setting.</summary>
	static void Build(int audioLevel)
	{
		GameScene.Build();
		SoundManager first = SoundManager.Instance;
		// The scene's manager goes first so the new one is not rejected as a second instance.
		Object.Destroy(first.gameObject);
		PlayerPrefs.SetInt("AudioLevel", audioLevel);
		GameObject sound = GameScene.Make("Sound");
		// While the object is inactive, AddComponent does not wake the manager; SetActive(true)
		// wakes it once musicSource, sounds and groups are set.
		sound.SetActive(false);
		SoundManager manager = sound.AddComponent<SoundManager>();
		manager.musicSource = sound.AddComponent<AudioSource>();
		manager.sounds = first.sounds;
		manager.soundGroups = first.soundGroups;
		sound.SetActive(true);
	}

	[Theory]
	[InlineData(1, 1.0f, 0.25f)]
	[InlineData(0, 0.0f, 0.0f)]
	public void TheOldAudioLevelBecomesEffectAndMusicLevels(int audioLevel, float effects, float music)
	{
		Build(audioLevel);
		// The old key is removed. Level 1 becomes effects 1 and music 0.25; level 0 sets both to
		// 0.
		Assert.False(PlayerPrefs.HasKey("AudioLevel"));
		Assert.Equal(effects, SoundManager.Instance.SoundEffectLevel);
		Assert.Equal(music, PlayerPrefs.GetFloat("MusicLevel"));
		Assert.Equal(music, Music.volume);

		GameObject second = GameScene.Make("Sound2");
		Assert.False(second.AddComponent<SoundManager>());
		// After the second manager rejects itself, the static soundClip still holds 3 entries.
		Assert.Equal(3, SoundManager.soundClip.Count);
	}

	[Fact]
	public void SoundsPlayOnceRandomlyAndInLoops()
	{
		GameScene.Build();
		AudioSource source = Camera.main.GetComponent<AudioSource>();
		SoundManager.PlayOnce(source, "CoinSound");
		Assert.Equal("CoinSound", source.lastPlayed.name);
		SoundManager.PlayRandomOnce(source, "LevelMusic");
		Assert.StartsWith("Music", source.lastPlayed.name);
		// One-shots leave the source not playing.
		Assert.False(source.isPlaying);

		SoundManager.PlayRandomLoop(source, "LevelMusic");
		Assert.True(source.isPlaying && source.loop);
		SoundManager.PlayLoop(source, "CoinSound");
		Assert.Equal("CoinSound", source.clip.name);
		SoundManager.StopLoop(source);
		Assert.False(source.isPlaying || source.loop);
	}

	[Fact]
	public void MusicPlaysInTrackOrderAndIsNotRestarted()
	{
		GameScene.Build();
		// Advances until the track list runs out and music stops, so the next call starts over at
		// Music1.
		do SoundManager.PlayNextTrack("LevelMusic"); while (Music.isPlaying);
		SoundManager.PlayNextTrack("LevelMusic");
		Assert.Equal("Music1", Music.clip.name);
		SoundManager.PlayNextTrack("LevelMusic");
		Assert.Equal("Music2", Music.clip.name);
		SoundManager.PlayNextTrack("LevelMusic");
		Assert.False(Music.isPlaying);

		// Stopped music plays again with the same clip; playing, it is not restarted.
		SoundManager.PlayMusicLoop("Music2");
		Assert.True(Music.isPlaying && Music.loop);
		Music.loop = false;
		// The same clip already playing is not restarted, so the loop flag cleared by hand stays
		// off.
		SoundManager.PlayMusicLoop("Music2");
		Assert.False(Music.loop);
		SoundManager.PlayMusicLoop("Music1");
		Assert.True(Music.isPlaying && Music.loop);
		SoundManager.StopMusicLoop();
		Assert.False(Music.isPlaying);
		SoundManager.PlayRandomMusicLoop("LevelMusic");
		Assert.True(Music.isPlaying);
	}

	[Fact]
	public void LevelsAreClampedAndSavedAsGiven()
	{
		GameScene.Build();
		SoundManager.Instance.SetMusicLevel(1.5f, true);
		SoundManager.Instance.SetEffectLevel(-0.5f, false);
		// The applied levels are clamped to 0..1, while the saved value is the raw argument,
		// written only when the flag is true.
		Assert.Equal(1, Music.volume);
		Assert.Equal(0, SoundManager.Instance.SoundEffectLevel);
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("MusicLevel"));
		Assert.False(PlayerPrefs.HasKey("SoundEffectLevel"));
		SoundManager.Instance.SetEffectLevel(-0.5f, true);
		Assert.Equal(-0.5f, PlayerPrefs.GetFloat("SoundEffectLevel"));
	}
}
