namespace CloudApi { public static class Graph { public static void Map(Microsoft.AspNetCore.Builder.WebApplication app, string root) { } } }
