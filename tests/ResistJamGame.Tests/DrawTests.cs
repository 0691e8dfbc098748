/*
 * Resizes the back buffer and reads its pixels back to check that the scene keeps a 3:4 shape. It
 * must be scaled to the limiting side of the window and centred between bars of colour (0.1, 0.1,
 * 0.1). The title image's top-left texel is the colour expected at points inside the scene.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace IxteRen.Tests
{
    public class DrawTests
    {
        [Fact]
        public void SceneIsScaledToTheWindowAndCentredBetweenBars()
        {
            using (var run = new GameRun())
            {
                var title = new Color[1];
                // The points sampled inside the scene are expected to show this texel of the title
                // image.
                run.Game.TitleImageTexture.GetData(0, new Rectangle(0, 0, 1, 1), title, 0, 1);
                var bar = new Color(0.1f, 0.1f, 0.1f);
                var manager = (GraphicsDeviceManager)run.Game.Services.GetService(typeof(IGraphicsDeviceManager));

                // 800x400 is fitted to its height: a 300x400 scene at x 250; so is 500x600, a
                // 450x600 scene at x 25; 300x800 to its width: a 300x400 scene at y 200.
                foreach (var (width, height, scene) in new[] {
                    (800, 400, new Rectangle(250, 0, 300, 400)),
                    (500, 600, new Rectangle(25, 0, 450, 600)),
                    (300, 800, new Rectangle(0, 200, 300, 400)) })
                {
                    manager.PreferredBackBufferWidth = width;
                    manager.PreferredBackBufferHeight = height;
                    manager.ApplyChanges();
                    run.Frames(2);
                    var pixels = new Color[width * height];
                    run.Game.GraphicsDevice.GetBackBufferData(pixels);
                    // Back-buffer data is row-major, so pixel (x, y) sits at y * width + x.
                    Color At(int x, int y) => pixels[y * width + x];

                    // Rectangle.Right and Bottom are the first pixels outside the scene. Samples
                    // at Left + 1 and Right - 2 stay one pixel inside the scene's edge pixels.
                    Assert.Equal(title[0], At(scene.Left + 1, scene.Center.Y));
                    Assert.Equal(title[0], At(scene.Right - 2, scene.Center.Y));
                    Assert.Equal(title[0], At(scene.Center.X, scene.Bottom - 2));
                    // A scene starting at x 0 has its bars above and below, so those are sampled
                    // instead of the left and right sides.
                    Assert.Equal(bar, scene.Left > 0 ? At(scene.Left - 2, scene.Center.Y) : At(scene.Center.X, scene.Top - 2));
                    Assert.Equal(bar, scene.Left > 0 ? At(scene.Right + 1, scene.Center.Y) : At(scene.Center.X, scene.Bottom + 1));
                }
            }
        }
    }
}
