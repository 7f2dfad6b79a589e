// Stand-in for Splat's bitmap loader, which the Splat package no longer holds: it reads the app's
// drawable of that name from Resources/drawable beside the program, and fails for a missing one.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Splat
{
    public interface IBitmap
    {
    }

    public class BitmapLoader
    {
        public static BitmapLoader Current { get; } = new BitmapLoader();

        public Task<IBitmap> LoadFromResource(string source, float? desiredWidth, float? desiredHeight)
        {
            return Task.Run(() =>
            {
                File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Resources", "drawable", source));
                return (IBitmap)new Drawable { Name = source };
            });
        }

        class Drawable : IBitmap
        {
            public string Name;

            public override string ToString()
            {
                return Name;
            }
        }
    }
}
