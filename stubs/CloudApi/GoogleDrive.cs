namespace CloudApi { public static class GoogleDrive { public static void Map(Microsoft.AspNetCore.Builder.WebApplication app, string root) { } } }
