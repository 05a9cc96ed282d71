// Stand-in for the online ranking's web server (HighScoreFormulaUnlimited_2014.php), which can't be had.
// Run as an HTTP proxy on this machine (http_proxy=http://127.0.0.1:PORT), it answers the game's POSTs whatever the
// host in the URL: action=submit_highscore keeps the row (name, score, car) for its circuit; action=show_highscore
// answers that circuit's rows, fastest first, each as name</next>time</next>car</next>. Rows are kept while it runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public static class ServidorRanking
{
	static readonly Dictionary<string, List<string[]>> filas = new Dictionary<string, List<string[]>>();

	public static void Main(string[] args)
	{
		int puerto = args.Length > 0 ? int.Parse(args[0]) : 8080;
		Iniciar(puerto);
		Console.WriteLine($"Ranking stand-in on 127.0.0.1:{puerto}");
		Thread.Sleep(Timeout.Infinite);
	}

	public static HttpListener Iniciar(int puerto)
	{
		var servidor = new HttpListener();
		servidor.Prefixes.Add($"http://+:{puerto}/");
		servidor.Start();
		new Thread(() =>
		{
			while (servidor.IsListening)
			{
				HttpListenerContext contexto;
				try { contexto = servidor.GetContext(); }
				catch (HttpListenerException) { return; }
				catch (ObjectDisposedException) { return; }
				Atender(contexto);
			}
		}) { IsBackground = true }.Start();
		return servidor;
	}

	static void Atender(HttpListenerContext contexto)
	{
		string cuerpo = new StreamReader(contexto.Request.InputStream).ReadToEnd();
		Dictionary<string, string> campos = cuerpo.Split('&', StringSplitOptions.RemoveEmptyEntries)
			.Select(par => par.Split('=', 2))
			.ToDictionary(par => WebUtility.UrlDecode(par[0]), par => par.Length > 1 ? WebUtility.UrlDecode(par[1]) : "");
		campos.TryGetValue("circuito", out string circuito);
		string respuesta = "";
		lock (filas)
		{
			if (!filas.TryGetValue(circuito ?? "", out List<string[]> lista)) filas[circuito ?? ""] = lista = new List<string[]>();
			campos.TryGetValue("action", out string accion);
			if (accion == "submit_highscore")
				lista.Add(new[] { campos.GetValueOrDefault("name", ""), campos.GetValueOrDefault("score", ""), campos.GetValueOrDefault("coche", "") });
			else if (accion == "show_highscore")
				// times are mm:ss:cc, so their text sorts as they do
				respuesta = string.Concat(lista.OrderBy(f => f[1], StringComparer.Ordinal).Select(f => string.Concat(f.Select(c => c + "</next>"))));
		}
		byte[] datos = Encoding.UTF8.GetBytes(respuesta);
		contexto.Response.ContentType = "text/html; charset=utf-8";
		contexto.Response.OutputStream.Write(datos);
		contexto.Response.Close();
	}
}
