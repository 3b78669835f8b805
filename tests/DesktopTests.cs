using System.IO;
using System.Linq;
using Game;
using Models;
using Structs;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Runs the desktop scene that the example builds, with Terminal and Browser installed.
/// </summary>
public class DesktopTests
{
    private readonly GameObject _canvas;

    public DesktopTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        var saveDataManager = new SaveDataManager();
        saveDataManager.LoadGame();
        Software.GetAllPrograms().ForEach(saveDataManager.GetGateway().InstallSoftwareProgram);
        saveDataManager.SaveGame();
        _canvas = Desktop.Build();
        EngineHost.Load(_canvas);
    }

    private Program[] Windows() => _canvas.GetComponentsInChildren<Program>();

    [Fact]
    public void DockShowsInstalledProgramsAndSwellsUnderMouse()
    {
        DockIcon[] icons = _canvas.GetComponentsInChildren<DockIcon>();
        Assert.Equal(new[] { "terminal", "browser" }, icons.Select(x => x.GetComponent<Image>().sprite.name));
        Assert.Equal(new[] { -40f, 40f }, icons.Select(x => x.transform.localPosition.x));

        EngineHost.MoveMouse(600, 50);
        Assert.Equal(icons[0].hoverScale, icons[0].transform.localScale.x);
        Assert.True(icons[1].transform.localScale.x > 1f);

        EngineHost.MoveMouse(640, 400);
        Assert.All(icons, x => Assert.Equal(1f, x.transform.localScale.x));
    }

    [Fact]
    public void DockIconOpensWindowAndCloseTakesItAway()
    {
        EngineHost.Click(680, 50);
        Program window = Windows().Single();
        Assert.Same(_canvas.transform, window.transform.parent);
        Assert.Equal("Browser", window.GetComponentInChildren<TextMeshProUGUI>().text);

        EngineHost.Click(865, 505);
        Assert.Empty(Windows());
    }

    [Fact]
    public void DraggingTitleBarOrPanelMovesIt()
    {
        EngineHost.Click(600, 50);
        EngineHost.Drag(640, 505, 740, 455);
        Assert.Equal(new Vector3(100, -50, 0), Windows().Single().transform.localPosition);

        DraggableUIPanel panel = _canvas.GetComponentsInChildren<DraggableUIPanel>().Single();
        Assert.Equal(0.01f, panel.GetComponent<Image>().color.a);
        EngineHost.Drag(940, 510, 900, 400);
        Assert.Equal(new Vector3(260, 40, 0), panel.transform.localPosition);
    }

    [Fact]
    public void DesktopIconOpensItsProgram()
    {
        EngineHost.Click(50, 660);
        Assert.Equal("Terminal", Windows().Single().GetComponentInChildren<TextMeshProUGUI>().text);
    }

    [Fact]
    public void ApplyTextInputFillsNamedFieldOnly()
    {
        EngineHost.Click(50, 560);
        var eventBus = _canvas.GetComponent<EventBus>();
        TMP_InputField field = _canvas.GetComponentsInChildren<TMP_InputField>().Single();

        eventBus.Emit(new ApplyTextInput("test", null, "Missing", "ignored"));
        Assert.Null(field.text);
        eventBus.Emit(new ApplyTextInput("test", null, "Input", "hello"));
        Assert.Equal("hello", field.text);
    }

    [Fact]
    public void QuitSavesGame()
    {
        string saveFile = Path.Combine(Application.persistentDataPath, "game-0.dat");
        File.Delete(saveFile);
        EngineHost.Quit();
        Assert.True(File.Exists(saveFile));
    }
}
