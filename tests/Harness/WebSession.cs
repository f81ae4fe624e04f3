/*
 * Sends every request through one HttpClient whose handler holds the CookieContainer, so the
 * ASP.NET session cookie set by one response is replayed on all later requests. Send records the
 * final address and status after redirects and returns the body as text. PostBack first GETs the
 * page, scrapes what a browser would submit with FormFields and Attr, overlays the caller's fields
 * and posts to the same path as URL-encoded or multipart data. SetSession and GetSession go
 * through the page the site fixture writes into the copied web folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

/// <summary>
/// One browser: keeps cookies (and so the ASP.NET session), follows redirects, and does Web Forms postbacks.
/// </summary>
public class WebSession
{
    readonly HttpClient client;
    readonly string baseUrl;
    public Uri LastUrl { get; private set; }
    public HttpStatusCode LastStatus { get; private set; }
    public CookieContainer Cookies { get; } = new CookieContainer();

    public WebSession(string baseUrl)
    {
        this.baseUrl = baseUrl;
        // The three-minute timeout leaves room for pages that are compiled on their first request.
        client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = true }) { Timeout = TimeSpan.FromMinutes(3) };
    }

    public string Get(string path)
    {
        return Send(new HttpRequestMessage(HttpMethod.Get, baseUrl + path));
    }

    /// <summary>Plain form POST (no preceding GET).</summary>
    public string Post(string path, IDictionary<string, string> fields)
    {
        return Send(new HttpRequestMessage(HttpMethod.Post, baseUrl + path) { Content = new FormUrlEncodedContent(fields) });
    }

    /// <summary>GET the page, then post its form back with the given fields and the named button.</summary>
    public string PostBack(string path, IDictionary<string, string> fields, string button, IDictionary<string, (string fileName, byte[] data)> files = null)
    {
        // The GET supplies the hidden Web Forms state fields, such as view state, that a postback
        // needs; the caller's fields then replace or add to what was scraped.
        var form = FormFields(Get(path), button);
        foreach (var f in fields) form[f.Key] = f.Value;
        var request = new HttpRequestMessage(HttpMethod.Post, baseUrl + path);
        if (files == null)
            request.Content = new FormUrlEncodedContent(form);
        else
        {
            // Each scraped field becomes a text part and each file a binary part named by its key;
            // FormFields skips file inputs, so files come only from this argument.
            var multipart = new MultipartFormDataContent();
            foreach (var f in form) multipart.Add(new StringContent(f.Value), f.Key);
            foreach (var f in files) multipart.Add(new ByteArrayContent(f.Value.data), f.Key, f.Value.fileName);
            request.Content = multipart;
        }
        return Send(request);
    }

    /// <summary>Puts a value into this browser's session through the test-only page.</summary>
    public void SetSession(string key, string value)
    {
        // Without a value the page only echoes the key, so GetSession below reuses the same URL
        // minus the value.
        Get("/__test/SetSession.aspx?key=" + Uri.EscapeDataString(key) + "&value=" + Uri.EscapeDataString(value));
    }

    /// <summary>Reads a value of this browser's session through the test-only page.</summary>
    public string GetSession(string key)
    {
        return Get("/__test/SetSession.aspx?key=" + Uri.EscapeDataString(key));
    }

    string Send(HttpRequestMessage request)
    {
        using (var response = client.SendAsync(request).Result)
        {
            // Tests read this as the page the redirects ended on.
            LastUrl = response.RequestMessage.RequestUri;
            LastStatus = response.StatusCode;
            return response.Content.ReadAsStringAsync().Result;
        }
    }

    /// <summary>What a browser would post from the page: inputs with their values, checked boxes, selects, textareas, and one button.</summary>
    static Dictionary<string, string> FormFields(string html, string button)
    {
        var form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(html, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
        {
            // An input with no type counts as text, and nameless or file inputs are left out.
            string name = Attr(input.Value, "name"), type = (Attr(input.Value, "type") ?? "text").ToLower();
            if (name == null || type == "file") continue;
            // Only the named button is sent, so the page can tell which button was clicked.
            if ((type == "submit" || type == "button" || type == "image") && name != button) continue;
            if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(input.Value, @"\bchecked\b", RegexOptions.IgnoreCase)) continue;
            // A checked box or radio without a value attribute posts "on", as browsers do.
            form[name] = Attr(input.Value, "value") ?? (type == "checkbox" || type == "radio" ? "on" : "");
        }
        foreach (Match area in Regex.Matches(html, @"<textarea\b([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
            string name = Attr(area.Groups[1].Value, "name");
            if (name != null) form[name] = WebUtility.HtmlDecode(area.Groups[2].Value);
        }
        foreach (Match select in Regex.Matches(html, @"<select\b([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
            string name = Attr(select.Groups[1].Value, "name");
            var options = Regex.Matches(select.Groups[2].Value, @"<option\b[^>]*>", RegexOptions.IgnoreCase).Cast<Match>().ToList();
            // A select posts its selected option, or its first option if none is selected; an
            // option without a value attribute posts "".
            var chosen = options.FirstOrDefault(o => Regex.IsMatch(o.Value, @"\bselected\b", RegexOptions.IgnoreCase)) ?? options.FirstOrDefault();
            if (name != null && chosen != null) form[name] = Attr(chosen.Value, "value") ?? "";
        }
        // When the named button was not found among the inputs, it is still added with an empty
        // value so that the postback is attributed to it.
        if (button != null && !form.ContainsKey(button)) form[button] = "";
        return form;
    }

    static string Attr(string tag, string name)
    {
        // Only double- or single-quoted values match; an unquoted value or a missing attribute
        // gives null, and matched values are HTML-decoded.
        var m = Regex.Match(tag, @"\b" + name + @"\s*=\s*(""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase);
        return m.Success ? WebUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value) : null;
    }
}
