/*
 * Tests the generic rules of EntityService (soft delete, cancel and return, and tenant filtering)
 * on a PostgreSQL database that exists only for one test. The constructor wires a container in
 * which the scoped Tenant also serves as ICurrentTenant, adds AutoMapper maps for the note types
 * and NotesDb on a randomly named database, and creates the schema. Run opens a new scope for each
 * step, sets the tenant id and hands over a NoteService, so each step sees only what earlier steps
 * saved. Dispose clears Npgsql's connection pools and drops the database.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using Velvidor.Data;
using Velvidor.DependencyInjection;
using Velvidor.Security;
using Velvidor.Tenancy;

namespace Velvidor.Tests.Libraries;

/// <summary>The generic CRUD rules of 070's EntityService for entities that can be soft-deleted and cancelled and belong to a tenant, on PostgreSQL.</summary>
public class EntityServiceRuleTests : IDisposable
{
    /// <summary>
    /// Implements the soft-delete, cancel and tenant interfaces that the tested rules act on.
    /// </summary>
    public class Note : ISoftDelete, IsCanceled, IMultiTenant
    {
        public int Id { get; set; }
        public int? TenantId { get; set; }
        public string Title { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsCanceled { get; set; }
    }

    public class NoteEdit : IEdit<int>
    {
        public int Key => Id;
        public int Id { get; set; }
        public string Title { get; set; }
    }

    public class NoteView
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public bool IsCanceled { get; set; }
    }

    public class NoteSearch : SearchBase;

    /// <summary>
    /// Id is settable so that Run can choose the tenant for each scope; Name always returns null.
    /// </summary>
    public class Tenant : ICurrentTenant
    {
        public int? Id { get; set; }
        public string Name => null;
    }

    public class NotesDb(ILazyServiceProvider serviceProvider) : VelvidorDbContextBase<NotesDb>(serviceProvider)
    {
        public DbSet<Note> Note { get; set; }
    }

    /// <summary>
    /// FindKey and FindQuery tell the base service how to identify a note by Id. SearchQuery
    /// returns the query unchanged, so a search adds no filter of its own.
    /// </summary>
    public class NoteService(ILazyServiceProvider serviceProvider) : EntityService<NotesDb, Note, int, NoteEdit, NoteEdit, NoteView, NoteSearch>(serviceProvider)
    {
        public override int FindKey(Note entity) => entity.Id;
        public override IQueryable<Note> FindQuery(IQueryable<Note> query, int id) => query.Where(n => n.Id == id);
        public override IQueryable<Note> SearchQuery(IQueryable<Note> query, NoteSearch search) => query;
    }

    /// <summary>
    /// xUnit creates a new instance of the class for each test, so the random suffix gives every
    /// test its own database.
    /// </summary>
    private readonly string database = "velvidor_notes_" + Guid.NewGuid().ToString("N")[..8];
    private readonly ServiceProvider services;

    public EntityServiceRuleTests()
    {
        // ICurrentTenant resolves to the same scoped Tenant instance, so setting Tenant.Id in Run
        // changes what the service and context see within that scope.
        services = new ServiceCollection()
            .AddScoped<ILazyServiceProvider, LazyServiceProvider>()
            .AddScoped<ICurrentUser, CurrentUser>().AddScoped<Tenant>().AddScoped<ICurrentTenant>(sp => sp.GetRequiredService<Tenant>())
            .AddSingleton(new MapperConfiguration(c => { c.CreateMap<NoteEdit, Note>(); c.CreateMap<Note, NoteEdit>(); c.CreateMap<Note, NoteView>(); }).CreateMapper())
            .AddDbContext<NotesDb>(o => o.UseNpgsql($"{ExampleHostFixture.Server};Database={database}"))
            .AddScoped<NoteService>()
            .BuildServiceProvider();
        using var scope = services.CreateScope();
        // EnsureCreated builds the schema from NotesDb's model in the empty database.
        scope.ServiceProvider.GetRequiredService<NotesDb>().Database.EnsureCreated();
    }

    private T Run<T>(Func<NoteService, T> step, int? tenant = null)
    {
        using var scope = services.CreateScope();
        // The tenant defaults to null, and the tenant test sets it to 1 or 2.
        scope.ServiceProvider.GetRequiredService<Tenant>().Id = tenant;
        return step(scope.ServiceProvider.GetRequiredService<NoteService>());
    }

    [Fact]
    public void Delete_is_soft_and_hides_the_record_and_a_second_delete_finds_nothing()
    {
        var id = Run(s => s.Create(new NoteEdit { Title = "Ödev" })).Data;
        // After a soft delete, View fails and a second Delete answers with the not-found message
        // instead of deleting again.
        Assert.Equal("Kayıt silindi !", Run(s => s.Delete(id)).Message);
        Assert.False(Run(s => s.View(id)).IsSuccess);
        Assert.Equal("Kayıt bulunamadı !", Run(s => s.Delete(id)).Message);
        using var scope = services.CreateScope();
        // The row is still stored with IsDeleted true and is visible only when query filters are
        // ignored, so the filter is what hides deleted notes.
        Assert.True(scope.ServiceProvider.GetRequiredService<NotesDb>().Note.IgnoreQueryFilters().Single(n => n.Id == id).IsDeleted);
    }

    [Fact]
    public void Cancel_and_return_toggle_the_record_once_each()
    {
        var id = Run(s => s.Create(new NoteEdit { Title = "Sınav" })).Data;
        // Return on a note that was never cancelled is refused before any cancel takes place.
        Assert.Equal("Kayıt zaten aktif !", Run(s => s.Return(id)).Message);
        Assert.True(Run(s => s.Cancel(id)).IsSuccess);
        Assert.True(Run(s => s.View(id)).Data.IsCanceled);
        Assert.Equal("Kayıt zaten iptal edilmiş !", Run(s => s.Cancel(id)).Message);
        Assert.True(Run(s => s.Return(id)).IsSuccess);
        Assert.False(Run(s => s.View(id)).Data.IsCanceled);
    }

    [Fact]
    public void Each_tenant_finds_its_own_records_only()
    {
        var id = Run(s => s.Create(new NoteEdit { Title = "Kurum notu" }), 1).Data;
        Assert.True(Run(s => s.View(id), 1).IsSuccess);
        // The note saved under tenant 1 cannot be found when the scope's tenant is 2.
        Assert.False(Run(s => s.View(id), 2).IsSuccess);
    }

    public void Dispose()
    {
        services.Dispose();
        // Clearing the pools closes idle pooled connections to the test database. The command
        // connects to "postgres" because PostgreSQL cannot drop the database a session is
        // connected to, and FORCE ends any sessions still open.
        NpgsqlConnection.ClearAllPools();
        using var connection = new NpgsqlConnection(ExampleHostFixture.Server + ";Database=postgres");
        connection.Open();
        using var drop = new NpgsqlCommand($"DROP DATABASE IF EXISTS {database} WITH (FORCE)", connection);
        drop.ExecuteNonQuery();
    }
}
