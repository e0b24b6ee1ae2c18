/*
 * Serves a minimal HTTP API over an in-memory list of records that starts with three entries and
 * is lost on restart. Routes create, replace, delete, fetch by id, filter by type and list all
 * entries. Create and replace share one validation step, and create computes the new id from the
 * entries currently stored.
 */
using Microsoft.Extensions.Primitives;
using Microsoft.AspNetCore.Http;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddOpenApi();

var app = builder.Build();

List<Pokemon> pokemons = new List<Pokemon>
{
    new Pokemon(1, "Pikachu", "Electric", 12),
    new Pokemon(2, "Charmander", "Fire", 8),
    new Pokemon(3, "Squirtle", "Water", 10),
};

app.MapPost("/pokemons", (PokemonInput input) =>
{
    var errors = ValidatePokemonInput(input);
    // The 400 body here is a bare JSON array of messages, while the update route wraps the same
    // list as an object with an errors property.
    if (errors.Count > 0) return Results.BadRequest(errors);

    // Ids come from the current maximum, not a counter: with ids 1, 2, 3 the next is 4, an empty
    // list gives 1, and deleting 3 first makes the next id 3 again. The lock keeps two creates
    // from taking the same id or adding at once.
    Pokemon created;
    lock (pokemons)
    {
        int nextId = pokemons.Count > 0 ? pokemons.Max(p => p.Id) + 1 : 1;
        created = new Pokemon(nextId, input.Name, input.Type, input.Level);
        pokemons.Add(created);
    }
    return Results.Created($"/pokemons/{created.Id}", created);
});

app.MapPut("/pokemons/{id}", (int id, PokemonInput input) =>
{
    // The existence check runs before validation, so an unknown id returns 404 even when the input
    // is also invalid.
    var existing = pokemons.FirstOrDefault(p => p.Id == id);
    if (existing == null) return Results.NotFound();

    var errors = ValidatePokemonInput(input);
    if (errors.Count > 0) return Results.BadRequest(new { errors });

    // The id comes from the route, never from the body, and the entry keeps its position in the
    // list.
    var updated = new Pokemon(id, input.Name, input.Type, input.Level);
    pokemons[pokemons.IndexOf(existing)] = updated;
    return Results.Ok(updated);
});

app.MapDelete("/pokemons/{id}", (int id) =>
{
    var existing = pokemons.FirstOrDefault(p => p.Id == id);
    if (existing == null) return Results.NotFound();

    pokemons.Remove(existing);
    return Results.NoContent();
});

app.MapGet("/pokemons/{id}", (int id) =>
{
    var found = pokemons.FirstOrDefault(p => p.Id == id);
    if (found != null)
        return Results.Ok(found);
    else
        return Results.NotFound();
});

app.MapGet("/pokemons/type/{type}", (string type) =>
{
    // The match ignores case, so "fire" finds Fire entries, but validation below only accepts
    // types in their exact listed case.
    var filtered = pokemons.Where(p => p.Type.Equals(type, StringComparison.OrdinalIgnoreCase)).ToList();
    if (filtered.Any())
        return Results.Ok(filtered);
    else
        return Results.NotFound(new { message = $"Покемоны с типом '{type}' не найдены." });
});

if (app.Environment.IsDevelopment())
{
    app.MapOpenApi("/openapi/{documentName}.json");
}

app.MapGet("/hello", () => "Привет, мир API!");

app.MapGet("/pokemons", () => Results.Ok(pokemons));

app.Run();

static List<string> ValidatePokemonInput(PokemonInput input)
{
    string[] allowedTypes = { "Fire", "Water", "Grass", "Electric", "Psychic", "Normal", "Flying", "Poison" };
    var errors = new List<string>();

    // All three checks always run, so one request can collect several messages; for example, a
    // name of "A" with level 0 yields two.
    if (String.IsNullOrEmpty(input.Name) || input.Name.Length < 2)
        errors.Add("Name должен быть не короче 2 символов");
    if (input.Type == null || !allowedTypes.Contains(input.Type))
        errors.Add($"Type '{input.Type}' не поддерживается");
    if (input.Level < 1 || input.Level > 100)
        errors.Add("Level должен быть в диапазоне 1..100");

    return errors;
}

public record Pokemon(int Id, string Name, string Type, int Level);

public record PokemonInput(string Name, string Type, int Level, int Count);
