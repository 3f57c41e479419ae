/*
 * Tests culture-dependent text lookup. GetText sets the UI culture, reads the packed text for it,
 * and restores the thread's culture in finally so other tests keep theirs. A packed multi-cultural
 * value falls back from the exact culture to its neutral language, then to the invariant entry.
 */
using System.Globalization;
using System.Threading;
using Framework.Globalization;
using Xunit;

namespace Framework.Base.Tests
{
	public class GlobalizationTests
	{
		private static string GetText(string Packed, string UICulture)
		{
			CultureInfo Saved = Thread.CurrentThread.CurrentUICulture;
			try
			{
				CGlobalization.SetCurrentUICulture(new CultureInfo(UICulture));
				return CGlobalization.GetCurrentCultureText(Packed);
			}
			finally
			{
				Thread.CurrentThread.CurrentUICulture = Saved;
			}
		}

		[Fact]
		public void CurrentCultureTextLookup()
		{
			CMultiCulturalText Text = new CMultiCulturalText();
			Text[""].Value = "Kayıt";
			Text["tr-TR"].Value = "Kayıt (tr)";
			Text["de"].Value = "Datensatz";
			string Packed = Text.Value;
			Assert.True(CMultiCulturalText.IsMultiCulturalText(Packed));

			Assert.Equal("Kayıt (tr)", GetText(Packed, "tr-TR"));
			// "de-AT" has no entry of its own, so the "de" text is expected. "fr-FR" has neither,
			// so it gets the invariant "" entry.
			Assert.Equal("Datensatz", GetText(Packed, "de-AT"));
			Assert.Equal("Kayıt", GetText(Packed, "fr-FR"));
			Assert.Equal("Kayıt", CGlobalization.GetInvariantCultureText(Packed));
		}

		[Fact]
		public void PlainAndBrokenTextStayAsTheyAre()
		{
			Assert.Equal("düz metin", GetText("düz metin", "en-US"));
			string Broken = "<List><CCulturalText><Name>";
			Assert.Equal(Broken, GetText(Broken, "en-US"));
			CMultiCulturalText Only = new CMultiCulturalText();
			Only[""].Value = "yalnız";
			Only["en-US"].Value = "";
			// The empty culture text is left out, so the packed Value is just the plain invariant
			// text.
			Assert.Equal("yalnız", Only.Value);
		}

		[Fact]
		public void LanguageNamesAndTurkishLetters()
		{
			Assert.Equal(CLanguage.German, CGlobalization.GetLanguage("german"));
			// An unknown language name falls back to Turkish.
			Assert.Equal(CLanguage.Turkish, CGlobalization.GetLanguage("klingon"));
			Assert.Equal("Sisli Cagri", CGlobalization.TurkishToInvariant("Şişli Çağrı"));
			Assert.False(CGlobalization.SetCurrentCulture(new CultureInfo("tr")));
		}
	}
}
