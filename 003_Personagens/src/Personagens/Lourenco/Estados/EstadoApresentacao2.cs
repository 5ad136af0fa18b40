/*
 * Lourenco's intro pose. Controls are locked, one of two lines is spoken at random on FrameFala,
 * and the state returns to "Gingando" when the "Apresentacao02" animation ends.
 */
using System;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoApresentacao2 : EstadoPersonagem
    {
        /// <summary>
        /// Candidate lines; ReproduzirFala picks one with equal chance.
        /// </summary>
        private readonly FalaEstado[] falas = 
        {
            new FalaEstado("108", 5),
            new FalaEstado("109", 5),
        };


        private int FrameFala { get { return Constantes.Lourenco.Int("Apresentacao2.FrameFala"); } }


        public EstadoApresentacao2(Personagem personagem) : base("Apresentacao2", "Apresentacao02", personagem) { }


        protected override void OnInicializar()
        {
            // Desativa os controles
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            // Reproduz a fala
            if (frameAtual == FrameFala)
                ReproduzirFala();


            // Chegou no fim da animação
            if (AnimacaoChegouAoFim())
                personagem.ControladorEstados.TrocarEstado("Gingando");
        }

        /// <summary>
        /// Random.Next(n) returns 0 to n-1, so with two lines the index is 0 or 1 and always inside
        /// the array.
        /// </summary>
        private void ReproduzirFala()
        {
            // Reproduz a fala
            int i = Servicos.Get<Random>().Next(falas.Length);
            personagem.ControladorFalas.ReproduzirFala(falas[i]);
        }
    }
}
