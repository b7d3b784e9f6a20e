// Stand-in for Akavache: BlobCache.LocalMachine, a key-value cache kept on disk, one JSON file a
// key holding the value and the time it was stored.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Akavache
{
	public interface IBlobCache
	{
		Task<DateTimeOffset?> GetCreatedAt(string key);
		Task<T> GetObject<T>(string key);
		Task InsertObject<T>(string key, T value);
	}

	public static class BlobCache
	{
		private static IBlobCache _localMachine;

		public static string ApplicationName { get; set; }

		/// <summary>
		/// Kept under the user's local application data, in a folder named after the app.
		/// </summary>
		public static IBlobCache LocalMachine
		{
			get => _localMachine ?? (_localMachine = new DiskBlobCache(Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ApplicationName ?? "Akavache", "BlobCache")));
			set => _localMachine = value;
		}
	}

	public class DiskBlobCache : IBlobCache
	{
		private readonly string _folder;

		public DiskBlobCache(string folder)
		{
			_folder = folder;
			Directory.CreateDirectory(folder);
		}

		public Task<DateTimeOffset?> GetCreatedAt(string key)
		{
			return Task.FromResult(Read<object>(key)?.CreatedAt);
		}

		public Task<T> GetObject<T>(string key)
		{
			var entry = Read<T>(key) ?? throw new KeyNotFoundException($"The given key '{key}' was not present in the cache.");
			return Task.FromResult(entry.Value);
		}

		public Task InsertObject<T>(string key, T value)
		{
			lock (this)
			{
				File.WriteAllText(PathOf(key), JsonConvert.SerializeObject(new Entry<T> { CreatedAt = DateTimeOffset.Now, Value = value }));
			}
			return Task.CompletedTask;
		}

		private Entry<T> Read<T>(string key)
		{
			lock (this)
			{
				return File.Exists(PathOf(key)) ? JsonConvert.DeserializeObject<Entry<T>>(File.ReadAllText(PathOf(key))) : null;
			}
		}

		private string PathOf(string key) => Path.Combine(_folder, Uri.EscapeDataString(key) + ".json");

		private class Entry<T>
		{
			public DateTimeOffset CreatedAt { get; set; }
			public T Value { get; set; }
		}
	}
}
