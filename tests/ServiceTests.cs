/*
 * Checks the audio manager's volume handling and the camera shake that Boss1's second skill
 * causes. Volumes set through the manager apply to sounds played later and carry into a newly
 * loaded scene.
 */
using EZCameraShake;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ServiceTests : GameTest
{
    [Fact]
    public void SoundsPlayAtTheChosenVolumeAndANewSceneKeepsTheChoice()
    {
        AudioManager audio = Scenes.Audio();
        Host.Frame();
        // Music starts by itself on the first frame, looping at full volume.
        Assert.Equal(("music", 1f), (audio.musicSource.played[0].clip.name, audio.musicSource.played[0].volume));
        Assert.True(audio.musicSource.loop);

        audio.ChangeValueSound(0);
        audio.ChangeValueMusic(0);
        AudioManager.instance.PlaySound(AudioSound.jump);
        // The sound volume set to 0 is applied to each sound played after it.
        Assert.Equal(("jump", 0f), (audio.soundSource.played[0].clip.name, audio.soundSource.played[0].volume));

        SceneManager.LoadScene("Scene1");
        AudioManager next = Scenes.Audio();
        Host.Frame();
        // The manager in the next scene starts with the zero volumes chosen earlier.
        Assert.Equal(0f, next.soundSource.volume);
        Assert.Equal(0f, next.musicSource.volume);
    }

    [Fact]
    public void CameraShakesDuringBoss1SkillTwoAndSettles()
    {
        var camera = Scenes.Make("camera", 0, 0, "MainCamera", typeof(CameraShaker));
        var rest = camera.transform.position;
        var boss = Scenes.Make("boss1", 5, 0, "boss", typeof(Animator), typeof(Rigidbody2D), typeof(Boss1Controller)).GetComponent<Boss1Controller>();
        boss.effectskill2 = Scenes.Prefab("effectskill2", "effectskill2");

        // About a second in, the boss has started skill2 and the camera has moved off its rest
        // position.
        Host.Run(1.05f);
        Assert.Equal("skill2", boss.GetComponent<Animator>().state);
        Assert.NotEqual(rest, camera.transform.position);
        Host.Run(1.2f);
        // After 1.2 s more the shake has ended and the camera is back exactly at rest.
        Assert.Equal(rest, camera.transform.position);
    }
}
