/*
 * Lucy's victory pose. On entry it takes control and plays a victory line, choosing one of two
 * special lines when the opponent is a PersonagemLucy and the normal line otherwise. At frame 180
 * it marks the pose as finished.
 */
using System;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoVitoria1 : EstadoPersonagem
    {
        /// <summary>
        /// The speeches are created once per state instance and reused on every victory.
        /// </summary>
        private readonly FalaEstado falaNormal = new FalaEstado("042", 4);

        private readonly FalaEstado[] falasLucy = new FalaEstado[]
        {
            new FalaEstado("044", 4),
            new FalaEstado("045", 4)
        };

        public EstadoVitoria1(Personagem personagem) : base("Vitoria1", "XVitoria01", personagem) { }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            ReproduzirFala();
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == 180)
                personagem.ConcluiuPoseVitoria = true;
        }

        private void ReproduzirFala()
        {
            if (adversario is PersonagemLucy)
            {
                // Random.Next(2) returns 0 or 1, so both entries of falasLucy can be chosen. The
                // generator comes from the shared Servicos registry.
                var random = Servicos.Get<Random>().Next(falasLucy.Length);
                personagem.ControladorFalas.ReproduzirFala(falasLucy[random]);
            }
            else
            {
                personagem.ControladorFalas.ReproduzirFala(falaNormal);
            }
        }
    }
}
