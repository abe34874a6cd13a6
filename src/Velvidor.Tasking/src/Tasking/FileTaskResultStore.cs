/*
 * Keeps task results as indented JSON files below the configured log path, one file per result in
 * a subfolder named after the task. SaveChangesAsync writes a file, FindMapAsync finds one by id
 * in any subfolder and deserializes it, and the public Search loads every JSON file and keeps
 * those whose Name matches. FindMapAsync, Search and SaveChangesAsync catch exceptions and report
 * them through the returned result instead of throwing.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using System.Text.Json;
using System.IO;
using System.Text.Json.Serialization;

namespace Velvidor.Tasking;



public class FileTaskResultStore:ITaskResultStore
{

    private IOptions<VelvidorTaskingOptions> Options;
    public FileTaskResultStore(IOptions<VelvidorTaskingOptions> options)
    {
         Options = options;
    }

    public async Task<TaskResult<T>> FindMapAsync<T>(Guid id)
    {
        var result = new TaskResult<T>();
        try
        {
            // The "{id}.json" pattern is searched through every task subfolder. First throws
            // InvalidOperationException when no file matches, and a missing log folder makes
            // GetFiles throw; both land in the catch below.
            var file = Directory.GetFiles(Options.Value.LogPath, $"{id}.json", SearchOption.AllDirectories).First();
            var json = await File.ReadAllTextAsync(file);
            // Default serializer options are used, which read the default property casing that
            // SaveChangesAsync writes.
            var task = JsonSerializer.Deserialize<TaskResult<T>>(json);
            return  task;
        }
        catch (Exception ex)
        {
            // On failure the fresh, empty result is returned with the error recorded on it instead
            // of the stored one.
            result.OnError(ex);
        }
        return result;

    }

    public async Task<TResult> CreateAsync(TaskResult result)
    {
        
        await Task.CompletedTask;
        return TResult.Success("ok");
    }

    public async Task<SearchResult<TaskResult>> Search(TaskResultSearch search)
    {
        var result = new SearchResult<TaskResult>();
        try
        {
             // The files of every task folder are read; every matching file is loaded and
             // deserialized in full, so cost grows with the number of stored results.
             var files = Directory.GetFiles(Options.Value.LogPath, "*.json", SearchOption.AllDirectories);
             foreach (var log in files)
             {
                 var json = await File.ReadAllTextAsync(log);
                 var item = JsonSerializer.Deserialize<TaskResult>(json);
                 // Only an exact, case-sensitive match on the task name selects a result.
                 if (item.Name == search.TaskName)
                     result.Items.Add(item);
            }
            return result;
        }
        catch (Exception ex)
        {
            // One unreadable or malformed file ends the whole search through this catch.
            result.OnError(ex);
        }
        return result;
    }

    Task<SearchResult<TaskResultView>> ITaskResultStore.Search(TaskResultSearch search)
    {
        return Task.FromResult(new SearchResult<TaskResultView>());
    }

    public async Task<TResult> UpdateAsync(TaskResult result)
    {
        await Task.CompletedTask;
        return TResult.Success("ok");


    }

    public async Task<TResult> SaveChangesAsync<T>(TaskResult<T> result)
    {
        try
        {
            if(!Directory.Exists(Options.Value.LogPath))
                Directory.CreateDirectory(Options.Value.LogPath);

            var json = JsonSerializer.Serialize(result, new JsonSerializerOptions { WriteIndented = true });
            // Results are written under a subfolder named after the task; the lookup by id and the
            // search read every subfolder.
            var file = Path.Combine(Options.Value.LogPath,result.Name,$"{result.Id}.json");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // A second save with the same id overwrites the earlier file.
            await File.WriteAllTextAsync(file, json);
            return TResult.Success("ok");
        }
        catch (Exception ex)
        {
            return TResult.Error(ex);
        }
    }
}
