/*
 * Plays an intro pose. Control is removed on entry, and on the tuned FrameFala one of two voice
 * lines is picked at random and played. When the animation finishes, the state switches to
 * "Gingando".
 */
using System;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoApresentacao1 : EstadoPersonagem
    {
        /// <summary>
        /// Candidate lines for the intro; one is chosen per playthrough of this state.
        /// </summary>
        private readonly FalaEstado[] falas = new[]
                                                  {
                                                      new FalaEstado("108", 5),
                                                      new FalaEstado("109", 5)
                                                  };

        public EstadoApresentacao1(Personagem personagem) : base("Apresentacao1", "Apresentacao01", personagem)
        {
        }

        private int FrameFala
        {
            get
            {
                return Constantes.Lourenco.Int("Apresentacao1.FrameFala");
            }
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            // The equality test means the line plays on at most one frame of the state.
            if (frameAtual == FrameFala)
            {
                ReproduzirFala();
            }

            if (this.AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }

        private void ReproduzirFala()
        {
            // Next(n) returns 0 to n-1, so with two entries the index is 0 or 1 and always in
            // range.
            var indiceFala = Servicos.Get<Random>().Next(falas.Length);
            personagem.ControladorFalas.ReproduzirFala(falas[indiceFala]);
        }
    }
}
