/*
 * Pairs a voice line's id, the .ogg file name in ContainerDepositos, with its loaded sound effect.
 */
namespace Zalvovo.TrafMinimal.Som
{
    public class Fala
    {
        public string Id { get; set; }
        public Microsoft.Xna.Framework.Audio.SoundEffect SoundEffect { get; set; }

        public Fala(string id, Microsoft.Xna.Framework.Audio.SoundEffect soundEffect)
        {
            Id = id;
            SoundEffect = soundEffect;
        }
    }
}
