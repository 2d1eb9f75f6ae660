namespace CloudApi { public static class Box { public static void Map(Microsoft.AspNetCore.Builder.WebApplication app, string root) { } } }
