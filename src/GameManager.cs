using System.Linq;
using Game;
using UnityEngine;

/// <summary>
/// The scene's root script, on the canvas of the desktop: loads and saves the game, fills the dock
/// with the installed programs and opens and closes their windows.
/// </summary>
public class GameManager : MonoBehaviour
{
    [Header("References")]
    public DockController dock;
    /// <summary>
    /// One window prefab per program, found by its title, which is the program's name.
    /// </summary>
    public Program[] programPrefabs;
    /// <summary>
    /// Named by the SoftwareProgram.icon keys.
    /// </summary>
    public Sprite[] iconSprites;

    private SaveDataManager _saveDataManager = new SaveDataManager();

    void Awake()
    {
        _saveDataManager.LoadGame();
    }

    void Start()
    {
        foreach (var program in _saveDataManager.GetGateway().GetInstalledPrograms())
        {
            dock.AddIcon(iconSprites.FirstOrDefault(x => x.name == program.icon), program.name);
        }
    }

    // Sent upwards by the dock's icons and by IconLauncher.
    public void LaunchProgram(string program)
    {
        Program window = Instantiate(programPrefabs.First(x => x.title == program), this.transform);
        window.setProgramUUID(window.uuid);
    }

    // Sent upwards by BaseProgram.QuitProgram.
    public void TerminateProgram(string uuid)
    {
        Destroy(this.GetComponentsInChildren<Program>().First(x => x.uuid == uuid).gameObject);
    }

    void OnApplicationQuit()
    {
        _saveDataManager.SaveGame();
    }
}
