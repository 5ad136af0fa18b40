/*
 * Lourenco's short back dash. Entry keeps controls enabled, applies a horizontal impulse with
 * friction, and adds a dash effect and a sound. Each frame advances physics. When the "Dash01"
 * animation ends, all physics values are zeroed and the state goes to "Gingando".
 */
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoDashTrasCurto : EstadoPersonagem
    {
        private float Atrito { get { return Constantes.Lourenco.Float("DashTrasCurto.Atrito"); } }
        private float ImpulsoHorizontal { get { return Constantes.Lourenco.Float("DashTrasCurto.ImpulsoHorizontal"); } }


        public EstadoDashTrasCurto(Personagem personagem) : base("DashTrasCurto", "Dash01", personagem) { }


        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
            {
                new FalaEstado("053", 2),
            };
        }

        /// <summary>
        /// Follow-ups are attacks, specials and jump preparations only. Walking, dashing, crouching
        /// and blocking are not listed, so they are not offered mid-dash.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "Especial2EmPe",
                "Especial1EmPe",
                "TrafBaixoTrasEmPe",
                "TrafBaixoEmPe",
                "TrafCimaEmPe",
                "TrafFrenteEmPe",
                "TrafTrasEmPe",
                "TrafEmPe",
                "PrepararPuloTras",
                "PrepararPuloFrente",
                "PrepararPuloReto",
            };
        }

        /// <summary>
        /// Controls stay enabled for the whole dash; the actions in this document require
        /// EstaControlavel, so they can fire at any frame.
        /// </summary>
        protected override void OnInicializar()
        {
            // Torna o personagem controlável
            personagem.EstaControlavel = true;


            // Aplica a física no personagem
            personagem.AplicarFisica(ImpulsoHorizontal, 0, Atrito, 0, 0, 0, true);

            // Inicializa o efeito
            telaLuta.InserirSpark(new Dash(personagem.Posicao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        /// <summary>
        /// Calling AplicarFisica with all zeros clears the dash motion before the switch, so
        /// "Gingando" does not start with the dash's leftover settings.
        /// </summary>
        public override void Update(int frameAtual)
        {
            // Atualiza o personagem
            personagem.AtualizarFisica();


            // Terminou?
            if (AnimacaoChegouAoFim())
            {
                // Zera a física do personagem
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);

                // Terminou o estado, troca para gingando
                personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
    }
}
