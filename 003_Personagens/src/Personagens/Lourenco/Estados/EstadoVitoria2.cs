/*
 * Victory pose state: on entry it removes control, it supplies one voice line through
 * GerarFalasEstado, and on frame 180 exactly it sets ConcluiuPoseVitoria. Frames before or after
 * 180 do nothing.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    using System.Collections.Generic;

    using Zalvovo.TrafMinimal.Jogabilidade;
    using Zalvovo.TrafMinimal.Som;

    public class EstadoVitoria2 : EstadoPersonagem
    {
        public EstadoVitoria2(Personagem personagem) : base("Vitoria2", "Vitoria02", personagem)
        {
        }

        /// <summary>
        /// The list has a single entry, so the base state has only this line to use.
        /// </summary>
        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
                       {
                           new FalaEstado("158", 5)
                       };
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == 180)
            {
                this.personagem.ConcluiuPoseVitoria = true;
            }
        }
    }
}
