/*
 * Plays a victory pose with control locked and sets ConcluiuPoseVitoria once the state reaches
 * frame 180.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    /// <summary>
    /// Pose de vitória da personagem Lucy.
    /// </summary>
    public class EstadoVitoria1 : EstadoPersonagem
    {
        public EstadoVitoria1(Personagem personagem)
            : base("Vitoria1", "Vitoria01", personagem)
        {
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
            {
                new FalaEstado("074", 5),
                new FalaEstado("075", 5)
            };
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
        }

        /// <summary>
        /// The state never changes itself, and the completion frame is a literal rather than a
        /// Constantes value. An animation shorter than 180 frames reaches that frame only if the
        /// frame counter keeps increasing past its end.
        /// </summary>
        public override void Update(int frameAtual)
        {
            // Indica que o jogador terminou de executar
            // sua pose de vitória.
            if (frameAtual == 180)
            {
                this.personagem.ConcluiuPoseVitoria = true;
            }
        }
    }
}
