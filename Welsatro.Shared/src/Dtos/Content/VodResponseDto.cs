/*
 * Returns streaming, thumbnail and quiz URLs, plus a list of Vtturls entries that each give a
 * language id, a language name and a URL.
 */
namespace Welsatro.Shared.Dtos.Content;
public class VodResponseDto
{
	public string streamingUrl { get; set; }
	public string thumbnailurl { get; set; }
	public string quizurl { get; set; }
	public List<Vtturls> subtitleUrls { get; set; }
}
public class Vtturls
{
	public string languageid { get; set; }
	public string languageName { get; set; }
	public string url { get; set; }
}
