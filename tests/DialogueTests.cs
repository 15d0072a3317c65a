/*
 * Dialogue checks: starting Play at 1, a first-time player sees sentences typed out and pictures
 * swapped until the last click loads the game; a returning player reaches the game directly.
 */
using Xunit;
using static Play;

public class DialogueTests
{
    [Fact]
    public void SentencesTypeOutPicturesFollowAndTheEndLoadsTheGame()
    {
        using var play = new Play(1, playedBefore: false);
        var dialogue = Find<DialogueManager>();
        string[] sentences = dialogue.dialog1.sentences;
        play.Run("wait 0.1");
        Assert.StartsWith(dialogue.dialogueText.text, sentences[0]);
        // After 0.1 s only a prefix of the first sentence shows; by 3 s it is complete.
        Assert.True(dialogue.dialogueText.text.Length < sentences[0].Length);
        play.Run("wait 3");
        Assert.Equal(sentences[0], dialogue.dialogueText.text);
        Assert.True(dialogue.dialogueImg.enabled);
        Assert.False(dialogue.intPick1.enabled);

        play.Run("click DialogueManager.ClickNextDialog", "wait 3");
        Assert.Equal(sentences[1], dialogue.dialogueText.text);
        Assert.True(dialogue.intPick1.enabled);
        Assert.False(dialogue.dialogueImg.enabled || dialogue.intPick2.enabled);

        // Sentences 3 to 16, then the end.
        for (int shown = 3; shown <= 17; shown++)
        {
            play.Run("click DialogueManager.ClickNextDialog", "wait 0.5");
            // The 11th and 14th sentences each bring in the next picture and hide the one before.
            if (shown == 11) Assert.True(dialogue.intPick3.enabled && !dialogue.intPick2.enabled);
            if (shown == 14) Assert.True(dialogue.intPick4.enabled && !dialogue.intPick3.enabled);
        }
        // The game comes about two seconds after the last click, not at once.
        Assert.Null(Find<Player>());
        play.Run("wait 2");
        Assert.NotNull(Find<Player>());
    }

    [Fact]
    public void PlayedBeforeGoesStraightToTheGame()
    {
        using var play = new Play(1);
        play.Run("wait 0.2");
        Assert.NotNull(Find<Player>());
    }
}
