using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using sydaVio.Utils.ResourceHelper;
using sydaVio.Utils.Serializations;
using UnityEngine;
using Xunit;

namespace sydaVio.Tests
{
    public class Level
    {
        public string Name;
        public int Enemies;
    }

    [Serializable]
    public class SaveGame
    {
        public string Player;
        public int[] Scores;
        public Dictionary<string, int> Items;
    }

    public class ResourceTests
    {
        [Fact]
        public void ResourceFactoryLoadsEachResourceType()
        {
            var factory = ResourceFactory.Instance;

            var level = factory.LoadResource<Level>("level", ResourceType.Xml).MilledResource;
            Assert.Equal("Forest", level.Name);
            Assert.Equal(3, level.Enemies);
            Assert.Equal("ship", factory.LoadResource<GameObject>("ship", ResourceType.Prefab).MilledResource.name);
            Assert.IsType<Texture2D>(factory.LoadResource<Texture2D>("blank", ResourceType.Texture2D).MilledResource);

            // An unknown ResourceType gives null and logs the number instead of throwing.
            var error = ErrorLog.Of(() => Assert.Null(factory.LoadResource<Level>("level", (ResourceType)7)));
            Assert.Contains("Invalid type 7", error);
        }

        [Fact]
        public void BinarySerializerWritesAndReadsBack()
        {
            var directory = Path.Combine(AppContext.BaseDirectory, "Resources");
            var file = Path.Combine(directory, "save.bytes");
            var empty = Path.Combine(directory, "empty.dat");
            // A zero-byte file is what yields FileEmpty below.
            File.WriteAllBytes(empty, new byte[0]);

            // Writing into Resources lets Resources.Load find the same file as the asset save
            // below.
            BinarySerializer.Serialize(new SaveGame { Player = "Ann", Scores = new[] { 3, 5 }, Items = new Dictionary<string, int> { { "key", 1 } } }, file);
            var result = BinarySerializer.Deserialize(file);
            Assert.Equal(DeserializeResultType.Success, result.Type);
            var save = (SaveGame)result.Data;
            Assert.Equal("Ann", save.Player);
            Assert.Equal(new[] { 3, 5 }, save.Scores);
            Assert.Equal(1, save.Items["key"]);

            // This must run before save.bytes is overwritten with the StringBuilder below.
            var fromAsset = (SaveGame)BinarySerializer.Deserialize((TextAsset)Resources.Load("save")).Data;
            Assert.Equal("Ann", fromAsset.Player);

            // A missing file reports FileNotFound rather than throwing.
            Assert.Equal(DeserializeResultType.FileNotFound, BinarySerializer.Deserialize(Path.Combine(directory, "none.dat")).Type);
            Assert.Equal(DeserializeResultType.FileEmpty, BinarySerializer.Deserialize(empty).Type);

            // A file may hold only the game's own types and plain values and collections of them.
            BinarySerializer.Serialize(new StringBuilder("text"), file);
            Assert.Throws<SerializationException>(() => BinarySerializer.Deserialize(file));
        }
    }
}
