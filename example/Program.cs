// The start: plays one scripted round through the three scenes and prints, after each step, what a
// player would see. Every result is the scripts' own, run by the Host's frames.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Host;

void Show(string step)
{
    Console.WriteLine($"== {step}: sahne {SceneManager.GetActiveScene().name}, timeScale {Time.timeScale}");
    // After the level is left its objects are gone from GameObject.All while the fields still
    // refer to them, so only the scene line is printed.
    if (!GameObject.All.Contains(player)) return;
    Animator animator = player.GetComponent<Animator>();
    string acik = string.Join(", ", new[] { eTusYazisi, diyalogPanel, kazanmaPanel, settingsPanel, attackHitbox }
        .Where(o => o.activeSelf).Select(o => o.name));
    Console.WriteLine($"   oyuncu {player.transform.position} yön {player.transform.localScale.x}, kamera {camera.transform.position}, "
        + $"animator {string.Join(" ", animator.parameters.Select(p => p.Key + "=" + p.Value))}");
    Console.WriteLine($"   çiçek {cicekMiktar.text}, can {canMiktar.text}, diyalog \"{diyalogMetni.text}\", açık: {acik}"
        + (GameObject.All.Contains(enemy) ? $", düşman {enemy.transform.position}" : ", düşman yok"));
}

Begin();
Show("Başla");
menu.GetComponent<MainMenu>().StartGame();
// The load only queues the scene; this Frame builds it, and story stays unset until then.
Frame();
Show("Ana menü: Başla");
story.GetComponent<StartGame>().OyunuBaslat();
Frame();
Show("Hikaye: butona basıldı");

// Ten frames of 0.02 s holding right, then five holding left.
Frames(10, 1f);
Show("Sağa koş");
Frames(5, -1f);
Show("Sola koş");

// Frame clears the keys each time, so each press here lasts exactly one frame.
Frame(0f, KeyCode.Space);
Show("Zıpla");
Frame(0f, KeyCode.W);
Show("Çift zıpla");
Frame(0f, KeyCode.Space);
Show("Üçüncü zıplama reddedildi");
Land();
Frame();
Show("Platforma indi");

PlayerController controller = player.GetComponent<PlayerController>();
for (int vurus = 1; vurus <= 3; vurus++)
{
    // The hitbox is shown only between the two direct calls, and the trigger with the enemy is
    // sent while it is shown.
    Frame(0f, KeyCode.Mouse0);
    controller.ActivateHitbox();
    Show($"Saldırı {vurus}: vuruş anı");
    Trigger("OnTriggerEnter2D", attackHitbox, enemy);
    controller.DeactivateHitbox();
    Frame();
}
Show("Üç vuruş");

Trigger("OnTriggerEnter2D", player, flowers[0]);
Show("Çiçeğe gelindi");
Frame(0f, KeyCode.E);
Show("E ile çiçek toplandı");

Trigger("OnTriggerEnter2D", player, npc);
Frame(0f, KeyCode.E);
Show("Kapulubi ile konuş");
Frame(0f, KeyCode.E);
Show("Kapulubi ile yine konuş");
Trigger("OnTriggerExit2D", player, npc);
Show("Kapulubi'den uzaklaş");

player.GetComponent<Kazandin>().CanEksilt(1);
Show("Can kaybedildi");

Frame(0f, KeyCode.Escape);
Show("Esc: ayarlar");
Frame(0f, KeyCode.Escape);
Show("Esc: oyuna dön");

Trigger("OnTriggerEnter2D", player, finish);
Frame(0f, KeyCode.E);
Show("Bitişte E, az çiçek");
Trigger("OnTriggerExit2D", player, finish);

Trigger("OnTriggerEnter2D", player, flowers[1]);
Frame(0f, KeyCode.E);
Show("İkinci çiçek: kazandın");

// Each return to the menu needs a Frame to build GirisScene before menu is used again.
canvas.GetComponent<SettingsMenu>().ReturnToMainMenu();
Frame();
Show("Ana menüye dön");
menu.GetComponent<MainMenu>().StartGame();
Frame();
story.GetComponent<StartGame>().OyunuBaslat();
Frame();
Show("Yeniden başla");
// A life is lost before the water, so the printed lives show whether the rebuilt level starts them
// over.
player.GetComponent<Kazandin>().CanEksilt(1);
Collide(water);
Frame();
Show("Suya düştü: bölüm baştan");

canvas.GetComponent<SettingsMenu>().ReturnToMainMenu();
Frame();
menu.GetComponent<MainMenu>().QuitGame();
// Reads the flag that Application.Quit sets; nothing closes.
Console.WriteLine($"== Çık: uygulama kapansın mı? {Application.quitRequested}");
