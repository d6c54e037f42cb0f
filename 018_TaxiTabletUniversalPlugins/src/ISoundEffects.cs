namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Play different kind of sound effects.
/// </summary>
public interface ISoundEffects
{
    /// <summary>
    /// Sets all sounds to min volume.
    /// </summary>
    /// <param name="percentage">Percentage 0% - 100%</param>
    void SetMinimumVolume(byte percentage);

    /// <summary>
    /// Play job sound.
    /// </summary>
    void PlayJobSound();

    /// <summary>
    /// Play job update sound.
    /// </summary>
    void PlayJobUpdateSound();

    /// <summary>
    /// Play message sound.
    /// </summary>
    void PlayMessageSound();

    /// <summary>
    /// Play boundary sound.
    /// </summary>
    void PlayBoundrySound();

    /// <summary>
    /// Play ring ring sound.
    /// </summary>
    void PlayDispatchRingSound();

    /// <summary>
    /// Initializes text to speech engine.
    /// </summary>
    /// <param name="listener">A listener to call once the text to speech engine has been initialized.</param>
    void EnableTextToSpeech(object listener);

    /// <summary>
    /// Check if text to speech is available for the specified language.
    /// </summary>
    /// <param name="languageTag">The language to check in two/five leters format. (e.g. "en" or "en-US")</param>
    /// <returns>The value <see langword="true"/> if the specified language is supported and the language dictionary is available locally. Otherwise the value <see langword="false"/>.</returns>
    bool IsLanguageSupported(string languageTag);

    /// <summary>
    /// Speak the given text with the specified english language pronounciation.
    /// </summary>
    /// <param name="text">Text to speak out loud.</param>
    void SpeakText(string text);

    /// <summary>
    /// Stops playing instantly.
    /// </summary>
    void ShutUp();
}
