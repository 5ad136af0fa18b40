/*
 * Runs a high forward jump, which can start from the ground or from the air. It picks a ground
 * jump spark or a wall jump spark, keeps control on, and launches with a horizontal impulse that
 * is larger when she is already moving the way she faces. Each frame it advances physics and lands
 * into "Pousando" at floor height.
 */
using System.Collections.Generic;
using Zalvovo.Ecs;
using Zalvovo.Engine;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;


namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoPulandoFrenteAlto : EstadoPersonagem
    {
        public EstadoPulandoFrenteAlto(Personagem personagem)
            : base("PulandoFrenteAlto", "Pular01Alto", personagem)
        {
        }

        private float Gravidade { get { return Constantes.LucyB.Float("PulandoFrenteAlto.Gravidade"); } }
        private float ImpulsoHorizontal { get { return Constantes.LucyB.Float("PulandoFrenteAlto.ImpulsoHorizontal"); } }
        private float ImpulsoVertical { get { return Constantes.LucyB.Float("PulandoFrenteAlto.ImpulsoVertical"); } }
        private float MultiplicadorDash { get { return Constantes.LucyB.Float("PulandoFrenteAlto.MultiplicadorDash"); } }

        /// <summary>
        /// These are the air actions that may interrupt the jump, including jumps off either wall.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                {
                    "Especial1NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "TrafNoAr",
                    "PuloParedeDaDireita", "PuloParedeDaEsquerda" 
                };
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
            {
                new FalaEstado("014", 1)
            };
        }

        protected override void OnInicializar()
        {
            // EstaNoChao is read before it is cleared below: true gives the ground spark, and
            // false, such as when entered from the air, gives the PuloParede spark.
            if (personagem.EstaNoChao)
            {
                telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);
            }
            else
            {
                telaLuta.InserirSpark(new PuloParede(personagem.Posicao, personagem.ViradoParaDireita), PosicaoNaCamada.Frente);
            }
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = false;

            float impulsoHorizontal = ImpulsoHorizontal;
            // The dash multiplier applies only when the current X velocity points the way she
            // faces. For example, ImpulsoHorizontal 4 with MultiplicadorDash 1.5, facing right
            // with Velocidade.X of 6, gives 6. At zero velocity or moving backward, the impulse
            // stays 4.
            if ((personagem.ViradoParaDireita && personagem.Velocidade.X > 0) || (!personagem.ViradoParaDireita && personagem.Velocidade.X < 0))
            {
                impulsoHorizontal *= MultiplicadorDash;
            }
            // The multiplied impulse replaces the motion she had before, since the earlier
            // velocity is used only for the check above.
            personagem.AplicarFisica(impulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
        }

        public override void Update(int frameAtual)
        {
            // Physics runs before the floor test, so landing uses this frame's position.
            personagem.AtualizarFisica();

            // Reaching cenario.AlturaChao ends the jump, with the landing spark and sound added in
            // the same frame as the switch.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("Pousando", 1);
                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }

}
