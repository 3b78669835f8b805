using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Game;
using Models;
using UnityEngine;
using Xunit;

// The save data and the stand-in's scene are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ModelTests
{
    private readonly SaveDataManager _saveDataManager = new SaveDataManager();

    public ModelTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    [Fact]
    public void NewGameWithoutSaveFileStartsWithStarterGateway()
    {
        _saveDataManager.LoadGame();

        Gateway gateway = _saveDataManager.GetGateway();
        Assert.Equal("Untitled Player", _saveDataManager.GetPlayer().playerName);
        Assert.Equal("B1", gateway.board.Value.id);
        Assert.Equal(new[] { "C1", "R1", "D1", "N1" }, gateway.components.Select(x => x.id));
        Assert.Equal(new float?[] { 19, 0, 128, 100, 1000 }, new[] { gateway.GetTotalCPU(), gateway.GetTotalNPU(), gateway.GetTotalRAM(), gateway.GetTotalNET(), gateway.GetTotalDisk() });
        Assert.Equal(AddressFamily.InterNetworkV6, IPAddress.Parse(gateway.ipAddress).AddressFamily);
        Assert.Equal(new DateTime(2349, 4, 19, 6, 30, 0), _saveDataManager.GetWorldTime());
    }

    [Fact]
    public void SavedGameLoadsBackOnlyFromNumberedFile()
    {
        string saveFile = Path.Combine(Application.persistentDataPath, "game-0.dat");
        _saveDataManager.LoadGame();
        _saveDataManager.GetGateway().InstallSoftwareProgram(Software.GetAllPrograms()[0]);
        _saveDataManager.AddMinuteToWorldTime();
        _saveDataManager.SaveGame();

        _saveDataManager.LoadGame();
        Assert.True(File.Exists(saveFile));
        Assert.Equal("Terminal", _saveDataManager.GetGateway().GetInstalledPrograms().Single().name);
        Assert.Equal(new DateTime(2349, 4, 19, 6, 31, 0), _saveDataManager.GetWorldTime());

        File.Move(saveFile, Path.Combine(Application.persistentDataPath, "game-x.dat"));
        _saveDataManager.LoadGame();
        Assert.Empty(_saveDataManager.GetGateway().GetInstalledPrograms());
        Assert.True(_saveDataManager.SaveFileExists());
        _saveDataManager.DestroySaveData();
        Assert.False(_saveDataManager.SaveFileExists());
    }

    [Fact]
    public void GatewayKeepsToBoardSlots()
    {
        var gateway = new Gateway();
        Assert.Throws<Exception>(() => gateway.InstallComponent(Hardware.GetComponentByID("C1")));

        gateway.StarterGateway();
        Assert.Throws<Exception>(() => gateway.InstallComponent(Hardware.GetComponentByID("C2")));
        Assert.Throws<Exception>(() => gateway.InstallComponent(Hardware.GetComponentByID("T1")));

        gateway = new Gateway();
        gateway.SetBoardByID("B3");
        gateway.InstallComponent(Hardware.GetComponentByID("T1"));
        Assert.Equal(1000, gateway.GetTotalNPU());
        Assert.Throws<Exception>(() => gateway.InstallComponents(new[] { "C1", "C2", "C3" }.Select(Hardware.GetComponentByID).ToList()));
        Assert.Equal(new[] { "T1", "C1", "C2" }, gateway.components.Select(x => x.id));
    }

    [Fact]
    public void CatalogueFindsPartsAndShowsCapacities()
    {
        Assert.Equal("Phoenix 1800X", Hardware.GetComponentByID("C1").Name);
        Assert.Equal(1, Hardware.GetBoardByID("B3").npu);
        Assert.Null(Hardware.GetComponentByID("X9").id);
        Assert.Equal(0, Hardware.GetBoardByID("X9").cpu);
        Assert.Equal(new[] { "19 Gq/s", "128 GB", "1000 MT/s", "100 Mbps", "1000 GB" },
            new[] { "C1", "R1", "T1", "N1", "D1" }.Select(x => Hardware.DisplayCapacity(Hardware.GetComponentByID(x))));
    }
}
