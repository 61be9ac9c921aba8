using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>WWWTextureLoader and SA_Singleton, which the game offers but does not call itself.</summary>
public class LoaderTests
{
	public class store : SA_Singleton<store> { }
	public class found : SA_Singleton<found> { }

	static (int raised, Texture2D texture) load(string url)
	{
		int raised = 0;
		Texture2D loaded = null;
		WWWTextureLoader loader = WWWTextureLoader.Create();
		loader.OnLoad += texture => { raised++; loaded = texture; };
		loader.LoadTexture(url);
		// Frames go on until OnLoad is raised or 500 frames pass; the sleep gives the fetch task
		// real time to finish.
		for (int frame = 0; frame < 500 && raised == 0; frame++)
		{
			Engine.Frame();
			System.Threading.Thread.Sleep(10);
		}
		// Plays on after the first OnLoad, so a second one would show in the count.
		Host.Run(0.2f);
		return (raised, loaded);
	}

	[Fact]
	public void TheLoaderRaisesOnLoadOnceWithTheFetchedTexture()
	{
		Play.Start();
		string file = Path.GetTempFileName();
		File.WriteAllBytes(file, new byte[] { 137, 80, 78, 71 });
		var (raised, texture) = load(new System.Uri(file).AbsoluteUri);
		Assert.Equal(1, raised);
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, texture.GetRawTextureData());
	}

	[Fact]
	public void TheLoaderRaisesOnLoadWithNullWhereNothingIs()
	{
		Play.Start();
		// Port 0 picks a free port; stopping the listener frees it, so the fetch finds nothing
		// listening there.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		var (raised, texture) = load("http://localhost:" + port + "/picture.png");
		Assert.Equal(1, raised);
		Assert.Null(texture);
	}

	[Fact]
	public void TheSingletonIsFoundOrMadeOnceAndIsNullOnceDestroyed()
	{
		Play.Start();
		found inScene = new GameObject("holder").AddComponent<found>();
		Assert.Same(inScene, found.Instance);
		store made = store.Instance;
		Assert.Equal("store", made.gameObject.name);
		Assert.Same(made, store.Instance);
		Assert.Same(made, Object.FindObjectOfType(typeof(store)));
		Object.Destroy(made.gameObject);
		Engine.Frame();
		Assert.True(store.IsDestroyed);
		Assert.Null(store.Instance);
	}
}
