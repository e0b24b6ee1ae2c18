/*
 * Tests the pokemon web API in memory through WebApplicationFactory and HttpClient. Every call
 * goes through a client from Client. The tests cover the list, lookup by id and by type, and
 * create, replace and delete. They also check the status codes and error bodies for missing ids
 * and invalid bodies. Created and replaced pokemons are compared as Pokemon records, which compare
 * by value.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Mvc.Testing;

// Each test starts its own app, so each sees the three seeded pokemons.
public class WebApiTests : IDisposable
{
    readonly WebApplicationFactory<Program> app = new();

    HttpClient Client() => app.CreateClient();

    /// <summary>
    /// Disposing the factory stops the app started for this test.
    /// </summary>
    public void Dispose() => app.Dispose();

    [Fact]
    public async Task Hello()
    {
        Assert.Equal("Привет, мир API!", await Client().GetStringAsync("/hello"));
    }

    [Fact]
    public async Task Lists_the_seeded_pokemons()
    {
        var all = await Client().GetFromJsonAsync<List<Pokemon>>("/pokemons");

        // The seeded pokemons come back in seeding order, with ids 1 to 3.
        Assert.Equal(new[] { new Pokemon(1, "Pikachu", "Electric", 12), new Pokemon(2, "Charmander", "Fire", 8), new Pokemon(3, "Squirtle", "Water", 10) }, all);
    }

    [Fact]
    public async Task Gets_by_id_or_404()
    {
        var client = Client();

        Assert.Equal(new Pokemon(2, "Charmander", "Fire", 8), await client.GetFromJsonAsync<Pokemon>("/pokemons/2"));
        // Id 9 was never seeded, so the lookup answers 404 and not an empty body.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/pokemons/9")).StatusCode);
    }

    [Fact]
    public async Task Filters_by_type_ignoring_case_or_404_with_message()
    {
        var client = Client();

        // "wATER" still finds "Water", so the type match ignores case.
        var water = await client.GetFromJsonAsync<List<Pokemon>>("/pokemons/type/wATER");
        Assert.Equal(new[] { new Pokemon(3, "Squirtle", "Water", 10) }, water);
        var none = await client.GetAsync("/pokemons/type/Dragon");
        Assert.Equal(HttpStatusCode.NotFound, none.StatusCode);
        // The 404 body is a JSON object with a message field that repeats the type exactly as it
        // was sent.
        Assert.Equal("Покемоны с типом 'Dragon' не найдены.", (await none.Content.ReadFromJsonAsync<Message>())!.message);
    }

    [Fact]
    public async Task Post_creates_with_next_id_or_400_with_errors()
    {
        var client = Client();

        var created = await client.PostAsJsonAsync("/pokemons", new { name = "Eevee", type = "Normal", level = 5 });
        Assert.Equal(HttpStatusCode.Created, created.StatusCode);
        // After the three seeded pokemons, the next id is 4, and Location points at that pokemon's
        // URL.
        Assert.Equal("/pokemons/4", created.Headers.Location!.OriginalString);
        Assert.Equal(new Pokemon(4, "Eevee", "Normal", 5), await created.Content.ReadFromJsonAsync<Pokemon>());

        var refused = await client.PostAsJsonAsync("/pokemons", new { name = "E", type = "Dragon", level = 0 });
        Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
        // A rejected POST returns a bare array of messages, three for this body.
        Assert.Equal(3, (await refused.Content.ReadFromJsonAsync<string[]>())!.Length);
    }

    [Fact]
    public async Task Put_replaces_in_place_or_404_before_400()
    {
        var client = Client();

        var updated = await client.PutAsJsonAsync("/pokemons/2", new { name = "Charmeleon", type = "Fire", level = 16 });
        Assert.Equal(HttpStatusCode.OK, updated.StatusCode);
        // The replaced pokemon stays at index 1 of the list, so PUT updates it in place rather
        // than appending.
        Assert.Equal(new Pokemon(2, "Charmeleon", "Fire", 16), (await client.GetFromJsonAsync<List<Pokemon>>("/pokemons"))![1]);

        var invalid = new { name = "", type = "Fire", level = 5 };
        // The same invalid body gets 404 for a missing id, so the id is looked up before the body
        // is validated.
        Assert.Equal(HttpStatusCode.NotFound, (await client.PutAsJsonAsync("/pokemons/9", invalid)).StatusCode);
        var refused = await client.PutAsJsonAsync("/pokemons/2", invalid);
        Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
        // PUT wraps its messages in an errors field, unlike POST's bare array.
        Assert.Single((await refused.Content.ReadFromJsonAsync<Errors>())!.errors);
    }

    [Fact]
    public async Task Delete_then_404()
    {
        var client = Client();

        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync("/pokemons/1")).StatusCode);
        // The second delete of the same id finds nothing, so 204 is returned only once.
        Assert.Equal(HttpStatusCode.NotFound, (await client.DeleteAsync("/pokemons/1")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/pokemons/1")).StatusCode);
    }

    [Fact]
    public async Task Serves_the_openapi_document_in_development()
    {
        // The factory runs the app in the Development environment by default, which is when the
        // OpenAPI document is served.
        Assert.Contains("\"/pokemons/type/{type}\"", await Client().GetStringAsync("/openapi/v1.json"));
    }

    [Fact]
    public async Task Validation_rules_name_length_type_case_and_level_range()
    {
        var client = Client();
        async Task<HttpStatusCode> Post(string name, string type, int level) =>
            (await client.PostAsJsonAsync("/pokemons", new { name, type, level })).StatusCode;

        // A two-letter name is the shortest accepted, a lowercase type is refused, and levels 1
        // and 100 are the inclusive bounds.
        Assert.Equal(HttpStatusCode.Created, await Post("Mr", "Fire", 5));
        Assert.Equal(HttpStatusCode.BadRequest, await Post("M", "Fire", 5));
        Assert.Equal(HttpStatusCode.BadRequest, await Post("", "Fire", 5));
        Assert.Equal(HttpStatusCode.BadRequest, await Post("Mew", "fire", 5));
        Assert.Equal(HttpStatusCode.Created, await Post("Mew", "Psychic", 1));
        Assert.Equal(HttpStatusCode.Created, await Post("Mew", "Psychic", 100));
        Assert.Equal(HttpStatusCode.BadRequest, await Post("Mew", "Psychic", 0));
        Assert.Equal(HttpStatusCode.BadRequest, await Post("Mew", "Psychic", 101));
    }

    /// <summary>
    /// The lowercase property names match the JSON field names these bodies are read from.
    /// </summary>
    record Message(string message);
    record Errors(string[] errors);
}
