/*
 * Lucy's high backward jump. On entry it marks her airborne and controllable and applies a
 * horizontal impulse, a vertical impulse and gravity from the constants. It also adds a jump spark
 * and the "Pulo Forte" sound. Each frame it advances physics, and once she reaches the floor it
 * switches to "Pousando" with a landing spark and sound. Only the listed air actions can follow.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    using System.Collections.Generic;
    using Engine;
    using Jogabilidade;
    using Microsoft.Xna.Framework;
    using New;
    using Som;
    using Sparks;

    public class EstadoPulandoTrasAlto : EstadoPersonagem
    {
        public EstadoPulandoTrasAlto(Personagem personagem) : base("PulandoTrasAlto", "Pular01Alto", personagem) { }

        /// <summary>
        /// Each of these getters reads Constantes.Lucy on every access instead of keeping the value
        /// in a field.
        /// </summary>
        private float Gravidade
        {
            get { return Constantes.Lucy.Float("PulandoTrasAlto.Gravidade"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.Lucy.Float("PulandoTrasAlto.ImpulsoHorizontal"); }
        }

        private float ImpulsoVertical
        {
            get { return Constantes.Lucy.Float("PulandoTrasAlto.ImpulsoVertical"); }
        }

        private float MultiplicadorDash
        {
            get { return Constantes.Lucy.Float("PulandoTrasAlto.MultiplicadorDash"); }
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
            {
                new FalaEstado("014", 2)
            };
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string> { "Especial2NoAr", "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr", "TrafNoAr", "PuloParedeDaDireita", "PuloParedeDaEsquerda", "DefenderNoAr" };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.EstaNoChao = false;

            var impulsoHorizontal = ImpulsoHorizontal;

            // This is true when the current velocity points away from the facing. Facing right
            // with Velocity.X = -3 qualifies, so a jump that starts while already moving backward
            // has its horizontal impulse multiplied by MultiplicadorDash.
            if ((personagem.ViradoParaDireita && personagem.Velocidade.X < 0) ||
                (!personagem.ViradoParaDireita && personagem.Velocidade.X > 0))
            {
                impulsoHorizontal *= MultiplicadorDash;
            }

            // Argument order, as in Pousando: horizontal impulse, vertical impulse, three zeros,
            // then gravity.
            personagem.AplicarFisica(impulsoHorizontal, ImpulsoVertical, 0, 0, 0, Gravidade, true);

            telaLuta.InserirSpark(new Pulo(personagem), PosicaoNaCamada.Frente);

            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
        }

        public override void Update(int frameAtual)
        {
            // Physics advances before the floor check, so the landing frame can leave Y below
            // AlturaChao. Pousando corrects this on entry.
            personagem.AtualizarFisica();

            // Larger Y is lower on screen here, so reaching or passing the floor height counts as
            // landing.
            if (personagem.Posicao.Y >= cenario.AlturaChao)
            {
                personagem.ControladorEstados.TrocarEstado("Pousando", 1);

                telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);

                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }
    }
}
