// Hosts the game from the menu through a won level 1, doing the engine's part and no more: it fills
// each scene that the game asks for, runs it frame by frame, presses the hero's UI handlers as a
// player would and reports the contacts that the physics engine would.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

Menu menu = null;
SelectLvl select = null;
GameUI ui = null;
PlayerController hero = null;
Bat bat = null;
Flower flower = null;
GameObject finish = null;

// Each scene is filled here when the game loads it. The locals above always hold the objects of
// the newest scene.
SceneManager.sceneLoaded += (scene, mode) =>
{
    Console.WriteLine($"== scene \"{scene.name}\"");
    if (scene.name == "Menu")
    {
        Scenes.Audio();
        menu = Scenes.Menu();
    }
    else if (scene.name == "SelectLevel")
    {
        select = Scenes.SelectLevel();
        // The level-select scene gets a UI as well, because its level button (NextScene1) is
        // pressed on ui.
        ui = Scenes.UI();
    }
    else if (scene.name == "Scene1")
    {
        Scenes.Audio();
        ui = Scenes.UI();
        hero = Scenes.Hero(ui);
        Scenes.Make("camera", 0, 0, "MainCamera", typeof(Follow)).GetComponent<Follow>().objectToFollow = hero.gameObject;
        bat = Scenes.Enemy<Bat>(hero.gameObject, 7, 1);
        // The bat patrols between a marker at x 2 and one at its own start, (7, 1).
        bat.Pos1 = Scenes.Make("Pos1", 2).transform;
        bat.pos2 = Scenes.Make("pos2", 7, 1).transform;
        bat.step = 4;
        flower = Scenes.Enemy<Flower>(hero.gameObject, 14);
        flower.pos1 = Scenes.Make("pos1", 0).transform;
        flower.posFire = Scenes.Child(flower.gameObject, "posFire", 0, 0.5f);
        flower.bullet = Scenes.Prefab("bullet", "bullet", typeof(Bullet));
        Scenes.Child(flower.bullet, "sprite", 0);
        flower.speedbullet = 1;
        flower.timewaiting = 1;
        finish = Scenes.Make("finish", 20, 0, "finish");
    }
};

string Hidden()
{
    // Range(2, 24) covers khoa2 to khoa25. The inactive ones are the locks already hidden.
    var locks = Enumerable.Range(2, 24).Where(n => !((GameObject)typeof(SelectLvl).GetField("khoa" + n).GetValue(select)).activeSelf);
    return locks.Any() ? string.Join(", ", locks.Select(n => "khoa" + n)) : "none";
}
void Frames(Func<bool> until)
{
    // Gives up after 600 frames even if the condition never holds, so a stalled scene cannot hang
    // the run.
    for (int i = 0; i < 600 && !until(); i++) Host.Frame();
}
bool Near(GameObject a, GameObject b) => Vector3.Distance(a.transform.position, b.transform.position) < 0.5f;
void Status(string what) => Console.WriteLine($"{what}: hero health {hero.healthPlayer:0.0}, shurikens {hero.txtShu.text}");
void Walk(float x)
{
    hero.moveRight(true);
    Frames(() => hero.transform.position.x >= x);
    hero.moveRight(false);
}

SceneManager.LoadScene("Menu");
Host.Frame();
menu.GoPlay();
Host.Frame();
Console.WriteLine($"progress idlv {select.getLevel()}, hidden locks: {Hidden()}");
ui.NextScene1();
Host.Frame();
Status("start");

Walk(3);
hero.Jump(true);
Host.Frame();
hero.Jump(false);
Console.WriteLine($"jump: velocity {hero.mybody.velocity}");
// Landing is reported as contact with a wall-tagged ground, which is what grounds the hero.
Host.Collide(hero.gameObject, Scenes.Make("ground", 3, -1, "wall"));

Frames(() => Near(bat.gameObject, hero.gameObject));
Host.Collide(bat.gameObject, hero.gameObject);
Status("the bat dives at the hero");
hero.Attack(true);
Host.Frame();
Host.Collide(bat.gameObject, Scenes.Make("sword", hero.transform.position.x + 0.5f, 0, "playerattack"));
Host.Run(0.4f);
// Unity's overloaded == makes a destroyed object compare equal to null.
Console.WriteLine($"bat killed: {bat == null}");

hero.ThrowingSuriken(true);
Host.Run(0.6f);
Status("throw");

GameObject shot = null;
// The assignment inside the condition keeps the bullet it found, for the trigger below.
Frames(() => (shot = GameObject.FindGameObjectWithTag("bullet")) != null && Near(shot, hero.gameObject));
Host.Trigger(hero.gameObject, shot);
Host.Frame();
Status("the flower's shot hits");

Walk(12.5f);
hero.PowerAttack(true);
GameObject strike = null;
Frames(() => (strike = GameObject.FindGameObjectWithTag("powerattack")) != null);
Host.Collide(flower.gameObject, strike);
Host.Run(0.4f);
Console.WriteLine($"power strike, flower killed: {flower == null}");

Walk(19.8f);
// Read before the finish so that the printout shows the raise.
int before = PlayerPrefs.GetInt("idlv");
Host.Trigger(hero.gameObject, finish);
Console.WriteLine($"win panel shown: {ui.panelWin.activeSelf}; progress idlv {before} -> {PlayerPrefs.GetInt("idlv")}");

// Home loads the menu again, so the handler above rebuilds menu and select.
ui.Home();
Host.Frame();
menu.GoPlay();
Host.Frame();
Console.WriteLine($"progress idlv {select.getLevel()}, hidden locks: {Hidden()}");
