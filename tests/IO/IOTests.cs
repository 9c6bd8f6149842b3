/*
 * Exercises Common.IO with xunit tests, each making its own files in a new temporary directory
 * from NewDirectory. The tests check file and isolated storages, an encrypting stream,
 * whole-stream reads, reader and writer factories, a directory watcher feeding a cache strategy,
 * and path and write-access helpers. ChunkedStream caps every read at 700 bytes, so only code that
 * keeps reading gets all of the data. Bytes gives random content that depends only on the length
 * asked for. The isolated-storage test uses a per-run folder name, so it does not clash with other
 * entries in the same store.
 */
namespace Tests.IO
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Security.Cryptography;
  using System.Text;
  using System.Threading;
  using Common.IO;
  using Xunit;

  /// <summary>A stream that hands out at most 700 bytes a read, as network and crypto streams may.</summary>
  public class ChunkedStream : MemoryStream
  {
    public ChunkedStream(byte[] data) : base(data) { }

    public override int Read(byte[] buffer, int offset, int count)
    {
      // Capping count while keeping the caller's offset makes a 5000-byte buffer take eight reads,
      // seven of 700 and one of 100, before a read returns 0. A reader that stops after one read
      // gets only 700 bytes.
      return base.Read(buffer, offset, Math.Min(count, 700));
    }
  }

  public class IOTests
  {
    private static string NewDirectory()
    {
      // The N format gives 32 hex digits with no hyphens, so each call names a new directory.
      string path = Path.Combine(Path.GetTempPath(), "Tests.IO." + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(path);
      return path;
    }

    private static byte[] Bytes(int count)
    {
      byte[] bytes = new byte[count];
      // Seeding Random with count makes the content depend only on the length, so two calls with
      // 5000 give the same bytes.
      new Random(count).NextBytes(bytes);
      return bytes;
    }

    /// <summary>File storages persist, list and read back text, bytes and objects.</summary>
    [Fact]
    public void FileStoragePersistsListsAndReadsBack()
    {
      // The store folder sits under the new directory and is not created here; the
      // Directory.Exists check below expects the first Persist call to create it.
      string path = Path.Combine(NewDirectory(), "store");
      IFileStorage storage = new SortedFileStorage(path);
      byte[] bytes = Bytes(5000);

      storage.PersistText("b.txt", "Hello, storage");
      storage.PersistBinary("a.bin", bytes);
      // PersistBinary also takes an object; this list is read back below through the generic
      // RetrieveBinary.
      storage.PersistBinary("c.obj", new List<string> { "x", "y" });

      Assert.True(Directory.Exists(path));
      // The files were written as b, a, c but must come back in name order.
      Assert.Equal(new List<string> { "a.bin", "b.txt", "c.obj" }, storage.RetrieveFiles());
      Assert.Equal("Hello, storage", storage.RetrieveText("b.txt"));
      Assert.Equal(bytes, storage.RetrieveBinary("a.bin"));
      Assert.Equal(new List<string> { "x", "y" }, storage.RetrieveBinary<List<string>>("c.obj"));
      // Removing the same name twice must not throw. Only reading the removed file throws, as
      // FileNotFoundException.
      storage.RemoveFile("b.txt");
      storage.RemoveFile("b.txt");
      Assert.Throws<FileNotFoundException>(() => storage.RetrieveText("b.txt"));

      string name = "Tests.IO." + Guid.NewGuid().ToString("N");
      TemporaryFileStorage temporary = new TemporaryFileStorage(name);
      // Path must be the system temp folder, then ICE, then the given name. Directory.Delete
      // without recursion then also requires that folder to exist and be empty.
      Assert.Equal(Path.Combine(Path.GetTempPath(), "ICE", name), temporary.Path);
      Directory.Delete(temporary.Path);
    }

    /// <summary>Isolated storage confined to a subfolder writes, lists, reads back and deletes.</summary>
    [Fact]
    public void IsolatedStorageKeepsFilesInItsSubfolder()
    {
      // A new folder name keeps this run's files apart from anything else in the same isolated
      // store.
      string folder = "Tests.IO." + Guid.NewGuid().ToString("N");
      // storage works inside folder, while whole sees the store's root, so only whole can list and
      // remove folder itself.
      using (NormalIsolatedStorage storage = new NormalIsolatedStorage(folder))
      using (IsolatedStorageAdapter whole = new IsolatedStorageAdapter())
      {
        using (IStream stream = storage.OpenFile("prefs.dat", FileMode.Create))
          stream.Write(Encoding.UTF8.GetBytes("on"), 0, 2);

        // GetDirectoryNames takes a search pattern; with the folder's own name as the pattern,
        // exactly that one folder is expected.
        Assert.Equal(new[] { folder }, whole.GetDirectoryNames(folder));
        Assert.Equal(new[] { "prefs.dat" }, storage.GetFileNames("prefs.dat"));
        using (IStream stream = storage.OpenFile("prefs.dat", FileMode.Open))
          Assert.Equal("on", Encoding.UTF8.GetString(stream.Read().ToArray()));

        // Deleting an absent file is expected to be a no-op, as with the file storage.
        storage.DeleteFile("prefs.dat");
        storage.DeleteFile("prefs.dat");
        Assert.Empty(storage.GetFileNames("prefs.dat"));
        // The subfolder is empty by now, so the root-level adapter can remove it.
        whole.DeleteDirectory(folder);
        Assert.Empty(whole.GetDirectoryNames(folder));
      }

      // Reading another assembly's store needs a strong-named owner and full trust; a name no store carries opens nothing.
      Assert.ThrowsAny<Exception>(() => new UnconstrainedIsolatedStorageFileStream("No.Such.Assembly", "prefs.dat", FileMode.Open, FileAccess.Read));
    }

    /// <summary>SymmetricCryptographyStream encrypts what is written and decrypts it when read with the same secret.</summary>
    [Fact]
    public void SymmetricCryptographyStreamWritesAndReadsBack()
    {
      byte[] plain = Bytes(3000);
      MemoryStream target = new MemoryStream();
      using (IStream stream = new SymmetricCryptographyStream(target, CryptoStreamMode.Write, "secret"))
      {
        // Flushed mid-write and again at the end, as any stream may be.
        stream.Write(plain, 0, 1000);
        stream.Flush();
        stream.Write(plain, 1000, plain.Length - 1000);
        stream.Flush();
      }
      byte[] encrypted = target.ToArray();
      // 3000 bytes come out as 3008, which is 3000 padded up to a whole number of cipher blocks.
      // So the mid-write Flush adds no padding of its own, and nothing else is stored with the
      // ciphertext.
      Assert.Equal(3008, encrypted.Length);

      using (IStream stream = new SymmetricCryptographyStream(new MemoryStream(encrypted), CryptoStreamMode.Read, "secret"))
        Assert.Equal(plain, stream.Read().ToArray());
      // ThrowsAny accepts any CryptographicException subclass, because the exact type raised for a
      // wrong secret is left to the crypto library.
      using (IStream stream = new SymmetricCryptographyStream(new MemoryStream(encrypted), CryptoStreamMode.Read, "wrong"))
        Assert.ThrowsAny<CryptographicException>(() => stream.Read());
    }

    /// <summary>StreamHelper reads a stream to its end even when a read returns fewer bytes than asked.</summary>
    [Fact]
    public void StreamHelperReadsPastShortReads()
    {
      byte[] bytes = Bytes(5000);
      // StreamHelper.Read must keep reading until a read returns 0; stopping at the first short
      // read would give 700 of the 5000 bytes.
      Assert.Equal(bytes, StreamHelper.Read(new ChunkedStream(bytes)).ToArray());
      // FileStreamImp wraps any Stream, not only a file, and its Read() must also return all 5000
      // bytes.
      using (IStream stream = new FileStreamImp(new ChunkedStream(bytes)))
        Assert.Equal(5000, stream.Read().Count);
    }

    /// <summary>The reader and writer factories, StringStream and MemoryStreamImp.</summary>
    [Fact]
    public void ReadersWritersAndStreamsWrapTheirSources()
    {
      string file = Path.Combine(NewDirectory(), "lines.txt");
      // The second writer's flags are true where the first's are false, and 'four' must follow the
      // earlier lines, so that writer appends. Write with an array must end each element with a
      // line break, or 'three' and 'four' would merge.
      using (ITextWriter writer = new StreamWriterFactory().Create(file, false, false))
      {
        writer.WriteLine("one");
        writer.Write(new[] { "two", "three" });
      }
      using (ITextWriter writer = new StreamWriterFactory().Create(file, true, true))
        writer.Write("four");

      ITextReaderFactory readers = new StreamReaderFactory();
      using (ITextReader reader = readers.Create(file))
      {
        // ReadLine maps the line it reads through the given function. At end of input it returns
        // null without throwing.
        Assert.Equal("ONE", reader.ReadLine(line => line.ToUpper()));
        // ReadAllLines continues from where ReadLine stopped, not from the start of the file.
        Assert.Equal(new[] { "two", "three", "four" }, reader.ReadAllLines());
        Assert.Null(reader.ReadLine(line => line.ToUpper()));
      }
      // StringStream lets the same factory read an in-memory string. A bare newline separates the
      // lines, and this overload maps each one.
      using (ITextReader reader = readers.Create(new StringStream("a\nb")))
        Assert.Equal(new[] { "a!", "b!" }, reader.ReadAllLines(line => line + "!"));

      using (MemoryStreamImp memory = new MemoryStreamImp(Encoding.ASCII.GetBytes("abc")))
      {
        // Read() starts at the current Position, so moving to 1 skips 'a'.
        memory.Position = 1;
        Assert.Equal("bc", Encoding.ASCII.GetString(memory.Read().ToArray()));
      }
    }

    /// <summary>A change in the watched directory tells the cache strategy to refresh.</summary>
    [Fact]
    public void DirectoryWatcherMakesTheCacheStrategyRefresh()
    {
      string directory = NewDirectory();
      string file = Path.Combine(directory, "settings.xml");
      File.WriteAllText(file, "<a/>");
      using (SingleDirectoryChangedWatcher watcher = new SingleDirectoryChangedWatcher(directory))
      using (WatcherCacheStrategy strategy = new WatcherCacheStrategy(watcher))
      {
        watcher.StartWatching();
        // Before any change the strategy must not ask for a refresh; no key matters to this
        // strategy, so null is passed.
        Assert.False(strategy.ShouldRefresh(null));

        File.AppendAllText(file, "<b/>");
        // File system events arrive later on another thread, so the loop polls every 100 ms for up
        // to about 10 seconds before the assertion.
        for (int wait = 0; wait < 100 && !strategy.ShouldRefresh(null); wait++) Thread.Sleep(100);
        Assert.True(strategy.ShouldRefresh(null));

        // Refresh clears the pending change, so ShouldRefresh is false again until the watcher
        // reports another.
        strategy.Refresh(null);
        Assert.False(strategy.ShouldRefresh(null));
      }
    }

    /// <summary>Safe names, environment tokens, protected paths and path collections.</summary>
    [Fact]
    public void PathHelpersMakePathsSafe()
    {
      // With one argument, SafePath drops the characters it rejects ('/' and ':' here). With a
      // function, it puts the function's text in place of each, here '_' for '\' and '|'.
      Assert.Equal("abc", new SafePath("a/b:c").ToString());
      Assert.Equal("a_b_c", new SafePath("a\\b|c", () => "_").ToString());
      Assert.Equal(Path.Combine(Directory.GetCurrentDirectory(), "log.txt"),
        new EnvironmentVariablesPathReplacer().ReplaceEnvironmentVariables(Path.Combine("%CurrentDirectory%", "log.txt")));

      string directory = NewDirectory();
      string file = Path.Combine(directory, "a.txt");
      File.WriteAllText(file, "original");
      ProtectedPath existing = new ProtectedPath(file);
      Assert.Equal(directory, existing.Directory);
      Assert.Equal(file, existing.FullPath);
      // Neither such.txt nor its folder 'no' exists, and FullPath then gives the test directory,
      // the closest folder on the path that exists.
      ProtectedPath missing = new ProtectedPath(Path.Combine(directory, "no", "such.txt"));
      Assert.Equal(directory, missing.FullPath);

      PathCollection paths = new PathCollection();
      paths.Add("/a");
      paths.Add("/b");
      paths.Add("/a");
      paths.Remove("/a");
      // After '/a' is added twice and removed once, no '/a' is left.
      Assert.Equal(new[] { "/b" }, new List<string>(paths));
      Assert.Throws<ArgumentException>(() => paths.Add(null));
    }

    /// <summary>The write probe leaves files as they were; a hard link needs an existing target and a free name.</summary>
    [Fact]
    public void WriteAccessCheckerAndHardFileLinkCheckTheirPaths()
    {
      string directory = NewDirectory();
      string file = Path.Combine(directory, "a.txt");
      File.WriteAllText(file, "original");
      WriteAccessChecker checker = new WriteAccessChecker();

      // Check on an existing file must answer true and leave its content as it was.
      Assert.True(checker.Check(file));
      Assert.Equal("original", File.ReadAllText(file));
      // A probe of a file that does not exist yet must not leave that file behind.
      Assert.True(checker.Check(Path.Combine(directory, "new.txt")));
      Assert.False(File.Exists(Path.Combine(directory, "new.txt")));
      // A missing parent folder makes the check answer false rather than throw.
      Assert.False(checker.Check(Path.Combine(directory, "no", "such.txt")));
      // When ReadFileContents fails, the checker answers false and the file keeps its content.
      Assert.False(new UnreadableFileChecker().Check(file));
      Assert.Equal("original", File.ReadAllText(file));

      // Going by these cases, the first argument is the link and the second its target. A missing
      // target and a link name already in use are both refused with ArgumentException.
      Assert.Throws<ArgumentException>(() => new HardFileLink(Path.Combine(directory, "link.txt"), Path.Combine(directory, "missing.txt")));
      Assert.Throws<ArgumentException>(() => new HardFileLink(file, file));
    }

    /// <summary>Stands for a file the user may write and delete but not read.</summary>
    private class UnreadableFileChecker : WriteAccessChecker
    {
      /// <summary>
      /// Throwing here stands for a file that cannot be read, so the base checker's handling of
      /// that can be tested without changing file permissions.
      /// </summary>
      protected override byte[] ReadFileContents(string filePath) { throw new IOException("not readable"); }
    }
  }
}
